using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Test script: keeps sending the actor's NavMeshAgent toward newPos.
/// </summary>
public class moveRigidBodyActorTest : MonoBehaviour
{
    public Transform Actor;
    Rigidbody rbActor;
    NavMeshAgent nav;
    public Transform newPos;
    // Start is called before the first frame update
    void Start()
    {
        rbActor = this.Actor.GetComponent<Rigidbody>();
        nav = this.Actor.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {
        nav.SetDestination(newPos.position);
    }
}
