/*
 * While isPlaying, LMB steps a story beat counter forward and RMB steps it back, between 0 and the
 * number of materials. Each frame, the beat is pushed as the anim integer to every assigned actor
 * Animator. After each step, input is ignored for timeBTW seconds, counted down in actualtimeBTW.
 * Start caches animators only for assigned actors, and Update skips the unassigned ones.
 */
using UnityEngine;
public class StoryBeatTest : MonoBehaviour {
    public int StoryBeat;
    int endBeat;
    public bool isPlaying;
    public Transform main;
    public Animator anim;
    public AudioClip[] acs;
    public Material[] mat;

    public Transform UI;
    public Animator animatorUI;

    public Transform ActorA;
    Animator AnimA;
    public Transform ActorB;
    Animator AnimB;
    public Transform ActorC;
    Animator AnimC;
    public Transform ActorD;
    Animator AnimD;
    public Transform ActorE;
    Animator AnimE;
    public Transform ActorF;
    Animator AnimF;


	// Use this for initialization
	void Start () {
        animatorUI = UI.GetComponent<Animator>();
        anim = main.GetComponent<Animator>();
        // Beats run from 0 to Length inclusive, so three materials allow beats 0 to 3.
        endBeat = mat.Length;
        if (ActorA != null) AnimA = ActorA.GetComponent<Animator>();
        if (ActorB != null) AnimB = ActorB.GetComponent<Animator>();
        if (ActorC != null) AnimC = ActorC.GetComponent<Animator>();
        if (ActorD != null) AnimD = ActorD.GetComponent<Animator>();
        if (ActorE != null) AnimE = ActorE.GetComponent<Animator>();
        if (ActorF != null) AnimF = ActorF.GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        if (isPlaying == true)
        {
            // Both buttons are read in the same frame. Pressing both at a middle beat nets zero
            // but still restarts the cooldown.
            if (actualtimeBTW <= 0)
            {
                // The beat rises by one at a time from at most endBeat, so this test stops it at
                // endBeat.
                if (Input.GetButtonDown("LMB") && StoryBeat != endBeat)
                {
                    StoryBeat = StoryBeat + 1;
                    // With timeBTW 0.5, the next step is accepted about half a second later.
                    actualtimeBTW = timeBTW;
                }
                if (Input.GetButtonDown("RMB") && StoryBeat != 0)
                {
                    StoryBeat = StoryBeat - 1;
                    actualtimeBTW = timeBTW;
                }
            }
            else
            {
                actualtimeBTW -= Time.deltaTime;
            }
            // This null test matches Start's: an unassigned actor has no cached Animator.
            if (ActorA != null)
            {
                AnimA.SetInteger("anim", StoryBeat);
            }
            if (ActorB != null)
            {
                AnimB.SetInteger("anim", StoryBeat);
            }
            if (ActorC != null)
            {
                AnimC.SetInteger("anim", StoryBeat);
            }
            if (ActorD != null)
            {
                AnimD.SetInteger("anim", StoryBeat);
            }
            if (ActorE != null)
            {
                AnimE.SetInteger("anim", StoryBeat);
            }
            if (ActorF != null)
            {
                AnimF.SetInteger("anim", StoryBeat);
            }

        }
	}
    public void StartBeat()
    {

    }
    /// <summary>
    /// Field placement after the methods makes no difference in C#.
    /// </summary>
    public float timeBTW;
    float actualtimeBTW;
}
