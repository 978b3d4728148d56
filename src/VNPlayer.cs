/*
 * Moves a Rigidbody tank-style on each physics step.
 */
using UnityEngine;

public class VNPlayer : MonoBehaviour {

	public float Speed;
	public float RotSpeed;
	Camera cam;

	float h;
	float v;

	Rigidbody rb;

	private float mouseH;

	Vector3 movement;



	void Awake () {
		rb = GetComponent <Rigidbody>();

	
	}

	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate (){

		h = Input.GetAxis ("Horizontal");
		v = Input.GetAxis ("Vertical");
		mouseH = Input.GetAxis ("Mouse X");


		// The horizontal axis both turns the body by h times RotSpeed degrees and pushes it
		// sideways, while the vertical axis pushes it along its new forward.
		transform.Rotate (0, h * RotSpeed, 0);
		movement = transform.forward * v * Speed + transform.right * h * Speed;
		rb.AddForce (movement);

	}

}
