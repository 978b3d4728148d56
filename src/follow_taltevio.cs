/*
 * Chases the player with a NavMeshAgent while the player is inside its sphere trigger, widening
 * the trigger to radMax while alert. After a collider leaves, it keeps chasing for endTime seconds
 * and then shrinks the trigger back to radMin.
 */
using UnityEngine;
using UnityEngine.AI;

public class follow_taltevio : MonoBehaviour
{

	NavMeshAgent nm;
	SphereCollider sc;
	public float radMin;
	public float radMax;

	private bool isAlert;

	public Transform player;
	public Transform shootPoint;
	AudioSource enemyAudio;

	public AudioClip alertSound, walkSound, fireSound;

	float time;
	public float endTime;

	void Awake () {
        enemyAudio = GetComponent<AudioSource>();
        sc = GetComponent<SphereCollider>();
        sc.radius = radMin;
		nm = GetComponent<NavMeshAgent>();
		isAlert = false;
		time = 0;
	}

	void LateUpdate ()
	{
        if (isAlert == true) {
            nm.destination = player.position;
			sc.radius = radMax;
        }
		else
		{
		
		if(time > 0)
		{
			time -= Time.deltaTime;
			nm.destination = player.position;
		}
		else if(time  <= 0 )
		{
			sc.radius = radMin;
		}
		
		}

	}

	void OnTriggerEnter(Collider other)
	{

		if(other.gameObject.CompareTag ("Player"))
		{
			enemyAudio.clip = alertSound;
			enemyAudio.Play();
			isAlert = true;
		}
	}

	/// <summary>
	/// Runs for any collider that leaves, not only the player, and restarts the countdown during
	/// which the chase continues.
	/// </summary>
	void OnTriggerExit()
	{
		isAlert = false;
		time = endTime;
	}


}
