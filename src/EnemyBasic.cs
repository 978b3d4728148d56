/*
 * Sends a NavMeshAgent toward the player for each physics step the player stays inside this
 * object's trigger. It calls Die every frame, not once, while Health is zero or below.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyBasic : MonoBehaviour
{
    public float Health;
    private NavMeshAgent agent;
    Rigidbody rb;
    public Transform model;
    Animator anims;
    bool aware;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Health <= 0)
        {
            Die();
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            aware = true;
            // The destination is set again on each stay so the agent follows a moving player.
            // After the player leaves, their last position stays the destination.
            agent.destination = other.transform.position;
        }
    }

    public void TakeDamage()
    {
        
    }

    public void Die()
    {

    }
}
