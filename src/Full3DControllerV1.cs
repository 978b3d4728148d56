/*
 * Moves a Rigidbody character relative to a camera, turns it toward the move direction and jumps
 * from the ground. Update latches the jump press and checks for ground with a downward raycast
 * against the ground layers. FixedUpdate reads the axes and passes the camera-relative vector to
 * Move, which clears the latch once the jump is applied.
 */
using UnityEngine;

public class Full3DControllerV1 : MonoBehaviour {

	[Header("Speed")]
	public float Speed;
	public float JumpForce;
	public float TurnSpeed;

	[Header("JumpStats")]
	public bool isGrounded;
	public int jumpNo;
	public bool touchingWall;
	public bool jump;
	public bool isMoving;
	public float range;

	[Header("offset Stats")]
	public float forwardOffset;
	public float footOffset;
	public LayerMask ground;

	[Header("LATER POLISHING WORK, PARTICLES AND THE LIKE")]
	public GameObject jumpParticle;
	public GameObject walkParticle;
	public GameObject diveParticle;

	Rigidbody rb;

	public Transform playerModel;
	Animator animA;

	Vector3 moveVector;
	float h;
	float v;
	Vector3 gNormal;

	public Transform camera;

	Quaternion bRot = Quaternion.identity;


	// Use this for initialization
	void Start () {
		rb = GetComponent <Rigidbody> ();
		animA = playerModel.GetComponent <Animator> ();
	}

	// Update is called once per frame
	void Update () {
		if (jump == false) {
			// The latch stays true until Move uses it, so a press made in the air jumps on the
			// first grounded physics step.
			jump = Input.GetButtonDown ("RMB");
		}

		animA.SetBool ("Movement", isMoving && touchingWall == false);

		groundCheck ();
	}

	void FixedUpdate (){

		h = Input.GetAxis ("Horizontal");
		v = Input.GetAxis ("Vertical");

		if (h == 0 && v == 0) {
			isMoving = false;
		} else {
			isMoving = true;
		}

		#region MoveDirecitonCodeEXtension
		moveVector = v * camera.forward + h * camera.right;
		Move (moveVector, jump);
		#endregion
	}

	void Move (Vector3 movement, bool actionA){

		// Caps diagonal input: h and v of 1 give a length of about 1.41, which is cut to 1.
		if (movement.magnitude > 1f)
			movement.Normalize ();

		Vector3 forward = Vector3.RotateTowards (transform.forward, movement, TurnSpeed * Time.deltaTime, 0f);
		bRot = Quaternion.LookRotation (forward);

		// Moves by movement times Speed on every physics step, with no deltaTime scaling, so Speed
		// is a distance per step.
		rb.MovePosition (transform.position + movement * Speed);

		if (isMoving) {
			transform.rotation = Quaternion.Slerp (transform.rotation, bRot, TurnSpeed);
		}


		if (jump && isGrounded == true) {
			rb.AddForce (Vector3.up * JumpForce, ForceMode.Impulse);
			jump = false;
		}

		

	}

	void groundCheck (){

		isGrounded = Physics.Raycast (transform.position, -Vector3.up * footOffset, range, ground);

	}

}
