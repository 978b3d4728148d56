using UnityEngine;

/// <summary>
/// Rigidbody player that faces camT and moves with fixed-size acceleration.
/// </summary>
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
		// Copies the full camera rotation every frame, including pitch.
		transform.rotation = camT.rotation;

		// Jump requires exactly zero vertical velocity.
		if (canJump == true && Input.GetButtonDown ("RMB") && rb.velocity.y == 0) {
			rb.AddForce (Vector3.up * jumpForce, ForceMode.Impulse);
		}

	
	}
	void FixedUpdate (){

		h = Input.GetAxis ("Horizontal");
		v = Input.GetAxis ("Vertical");

		// h scales forward and v scales right.
		movement = transform.forward * h * Speed + transform.right * v * Speed;
		// Normalizing discards Speed and input strength; e.g. at 50 Hz the acceleration is 0.02 no
		// matter how far the stick is pushed.
		movement = movement.normalized * Time.deltaTime;
		rb.AddForce (movement, ForceMode.Acceleration);



	}

}
