/*
 * Chases the player with a NavMeshAgent while the player is inside its sphere trigger, and
 * enlarges the trigger to radMax while alerted. After a trigger exit it keeps chasing for endTime
 * seconds, then shrinks the trigger back to radMin.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Facepunch.Steamworks;

public class followAI : MonoBehaviour
{
    private NavMeshAgent nm;
    private SphereCollider sc;
    public float radMin, radMax;
    
    private bool isAlert;
    public Transform player, shootPoint;

    private AudioSource enemyAudio;
    public AudioClip alertSound, walkSound, fireSound;

    private float time;
    public float endTime;
    // Start is called before the first frame update
    void Awake()
    {
        enemyAudio = GetComponent<AudioSource>();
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
            // The radius grows while alert, so leaving the trigger takes more distance than
            // entering it.
            nm.destination = player.position;
            sc.radius = radMax;
        }
        else if (time > 0f)
        {
            time -= Time.deltaTime;
            nm.destination = player.position;
        }
        else if (time <= 0)
        {
            sc.radius = radMin;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isAlert = true;
        }
    }
    /// <summary>
    /// Unlike entry, exit does not check the tag, so any collider leaving the trigger ends the
    /// alert and restarts the chase timer.
    /// </summary>
    private void OnTriggerExit()
    {
        isAlert = false;
        time = endTime;
    }
}
