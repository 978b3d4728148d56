/*
 * Sets up a NavMeshAgent and the animator on its first child when it starts.
 */
using UnityEngine;

public class Enemy01 : MonoBehaviour {

	[Header("Enemy Status Dictator Settings")]
	public bool isAlert;
	public bool isMoving;
	public float timertoMove;

	public Transform player;

	UnityEngine.AI.NavMeshAgent agent;

	float aTime;

	Transform model;
	Animator anim;

	public float maxRadius;
	public float normRadius;

	// Use this for initialization
	void Start () {
		agent = GetComponent <UnityEngine.AI.NavMeshAgent> ();
		model = transform.GetChild (0);
		anim = model.GetComponent <Animator> ();
	}

	// Update is called once per frame
	void Update () {
	
	if (isAlert == true) {
			// While alert, the agent's speed rises by one unit per second of play, with no upper
			// limit.
			agent.speed += Time.deltaTime;
		}



	}

	void OnTriggerEnter (Collider col){

	}

	void OnTriggerExit(){

	}





}
