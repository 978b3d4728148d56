/*
 * Chases the player with a NavMeshAgent while the player is inside its sphere trigger, widening it
 * to radMax when alerted. Whenever the player is closer than distLeap, it applies an upward
 * impulse of leapForce. After a trigger exit it keeps chasing for endTime seconds before shrinking
 * the trigger back to radMin.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Facepunch.Steamworks;

public class leaperAI : MonoBehaviour
{
    private NavMeshAgent nm;
    private SphereCollider sc;
    public float radMin, radMax;
    
    private bool isAlert;
    public Transform player;
    private Rigidbody RB;

    public float distLeap, leapForce;
    
    private AudioSource enemyAudio;
    public AudioClip alertSound, walkSound, leapSound;

    private float time;
    public float endTime;
    // Start is called before the first frame update
    void Awake()
    {
        enemyAudio = GetComponent<AudioSource>();
        RB = GetComponent<Rigidbody>();
        sc = GetComponent<SphereCollider>();
        sc.radius = radMin;
        nm = GetComponent<NavMeshAgent>();
        isAlert = false;
        time = 0f;
    }

    private void LateUpdate()
    {
        if (isAlert)
        {
            nm.destination = player.position;
            sc.radius = radMax;
            // There is no cooldown, so an impulse is added on every frame the player stays within
            // distLeap.
            if (Vector3.Distance(transform.position, player.position) < distLeap)
            {
                Leap();
            }
        }
        else if (!isAlert)
        {
            if (time > 0f)
            {
                time -= Time.deltaTime;
                nm.destination = player.position;
            }
            else if (time <= 0)
            {
                sc.radius = radMin;
            }
        }
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isAlert = true;
        }
    }
    private void OnTriggerExit()
    {
        // Any collider leaving resets the timer to endTime, so a second exit during the countdown
        // restarts it.
        isAlert = false;
        time = endTime;
    }

    private void Leap()
    {
        RB.AddForce(Vector3.up * leapForce, ForceMode.Impulse);
    }
}
