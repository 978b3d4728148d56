/*
 * Turns axis input into a camera-relative direction of unit length on each physics step.
 */
using UnityEngine;

public class overviewPlayer : MonoBehaviour {

	public Transform Camera;
	public float Speed;
	public float turnSpeed;

	Rigidbody RB;
	Transform playerModel;
	Animator playerAnim;

	public Transform attackModel;

	float h;
	float v;

	public float stepFloat;
	float stepFloatA;

	Vector3 direction;

	public bool hasAttackItem;



	// Use this for initialization
	void Start () {
		playerModel = transform.GetChild (0);
		playerAnim = playerModel.GetComponent <Animator> ();
	}

	// Update is called once per frame
	void Update () {

	}

	void FixedUpdate (){

		h = Input.GetAxis ("Horizontal");
		v = Input.GetAxis ("Vertical");

			direction = Camera.forward * v + Camera.right * h;
			// Normalizing first gives diagonals the same length as straight moves, and zero input
			// stays zero; the vector is then turned from this transform's local space into world
			// space.
			direction = transform.TransformDirection (direction.normalized);
	}

}
