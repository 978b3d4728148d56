/*
 * Drives a scripted character. Each SetNextObj call stores an animation state number, can turn the
 * head toward a look target, and, depending on ActorType, moves the body. A dynamic actor is
 * teleported to the target; dynamic_ai and game actors are sent there through a NavMeshAgent.
 * Update copies the stored number into the Animator's "States" integer every frame, so callers
 * only need to change animInt. currPos holds the last target that was applied, so calling again
 * with the same position does nothing.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Actor : MonoBehaviour
{
    /// <summary>
    /// SetNextObj has no case for doll, so calls for a doll actor change nothing.
    /// </summary>
    public enum ActorType{
        idle, dynamic, dynamic_ai, doll, game
    }

    public ActorType at;

    Animator anim;

    Rigidbody rig;

    NavMeshAgent nm;

    public int animInt;

    public Transform head;

    Vector3 currPos;

    // Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody>();
        // The Animator is read from the first child, not from this object, so the child order in
        // the hierarchy matters.
        anim = transform.GetChild(0).GetComponent<Animator>();
        // nm is only fetched for the two pathfinding types; for the other types it stays
        // unassigned and they never read it.
        if(at == ActorType.dynamic_ai || at == ActorType.game)
        {
            // Both pathfinding types call SetDestination.
            nm = GetComponent<NavMeshAgent>();
        }
        // Seeding currPos with the spawn position means a first target at that same spot causes no
        // move.
        currPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetInteger("States", animInt);
    }

    


    /// <summary>
    /// seq is the animation state, t supplies the target position and h is an optional look target.
    /// The idle case never reads t. Example for dynamic: t at (5,0,0) and currPos (0,0,0) moves the
    /// actor to (5,0,0); a second call with the same t skips the move.
    /// </summary>
    public void SetNextObj(int seq, Transform t, Transform h = null)
    {
        switch (at)
        {
            case ActorType.idle:     // continuous anim static
                if (h != null)
                {
                    head.LookAt(h);
                }
                if (animInt != seq)
                {
                    animInt = seq;
                }
                break;

            case ActorType.dynamic:  // continuous anim directional movement
                if (animInt != seq)
                {
                    animInt = seq;
                }
                if (h != null)
                {
                    head.LookAt(h);
                }
                if (t.position != currPos)
                {
                    // This is an instant teleport with no interpolation or physics.
                    transform.position = t.position;
                    currPos = t.position;
                }
                break;

            case ActorType.dynamic_ai: // continuous anim pathfinding movement 

                if (animInt != seq)
                {
                    animInt = seq;
                }
                if (h != null)
                {
                    head.LookAt(h);
                }
                if (t.position != currPos)
                {
                    // The agent plans the path. currPos records the requested destination, not
                    // where the actor currently stands.
                    nm.SetDestination(t.position);
                    currPos = t.position;
                }
                break;
            case ActorType.game:
                if (animInt != seq)
                {
                    animInt = seq;
                }
                if (h != null)
                {
                    head.LookAt(h);
                }
                if (t.position != currPos)
                {
                    nm.SetDestination(t.position);
                    currPos = t.position;
                }
                break;
        }
    }
}
