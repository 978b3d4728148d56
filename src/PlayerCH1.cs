/*
 * Moves a Rigidbody player in the camera's frame, with an optional jump.
 */
using UnityEngine;

public class PlayerCH1 : MonoBehaviour {

	public Transform camT;
	public Transform playerModel;
	Animator anim;

	public float Speed;

	public float jumpForce;

	Rigidbody rb;

	public bool canJump;


	Vector3 movement;

	float h;
	float v;

	public bool isRunning;

	// Use this for initialization
	void Start () {
		playerModel = this.transform.GetChild (0);
		anim = playerModel.GetComponent <Animator> ();
		rb = GetComponent <Rigidbody> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Copying the camera's rotation every frame makes forward and right in FixedUpdate follow
		// the camera.
		transform.rotation = camT.rotation;

		// Jumps only when jumping is allowed and the vertical velocity is exactly zero.
		if (canJump == true && Input.GetButtonDown ("RMB") && rb.velocity.y == 0) {
			rb.AddForce (Vector3.up * jumpForce, ForceMode.Impulse);
		}

	
	}
	void FixedUpdate (){

		h = Input.GetAxis ("Horizontal");
		v = Input.GetAxis ("Vertical");

		// With Speed 5 and both axes at 1, this vector is about 7.07 long, and the clamp below
		// cuts it to 5.
		movement = transform.forward * v * Speed + transform.right * h * Speed;
		// Capped at Speed so diagonals aren't faster.
		movement = Vector3.ClampMagnitude (movement, Speed);
		rb.AddForce (movement, ForceMode.Acceleration);



	}

}
