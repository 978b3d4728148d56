/*
 * Drives a Rigidbody player from axis input and mouse buttons, with abilities unlocked by level.
 * FixedUpdate stores the axes in h and v, pushes the body, switches between ground and air speed
 * and turns the child model toward its horizontal velocity. Update reads those same h and v for
 * the animator and handles the buttons. A vertical velocity of exactly zero is the only test for
 * being on the ground, both for jumping and for isGrounded.
 */
using UnityEngine;

public class BasicPlayerFull : MonoBehaviour {

	public float TurnSpeed;
	public float Speed;
	public float OldSpeed;
	public float MaxSpeed;
	public float JumpForce;
	public float GravityForce;

	public Transform attackPos;

	public float health;

	bool isGrounded;

	Transform PlayerModel;
	Animator PlayerModelAnimations;

	Rigidbody RB;

	float h;
	float v;
	Vector3 MoveDir;

	AudioSource playerAudio;
	public AudioClip[] playerClips;

	public int level;

	// Use this for initialization
	void Start () {

		PlayerModel = transform.GetChild (0);
		PlayerModelAnimations = PlayerModel.GetComponent <Animator> ();
		RB = GetComponent <Rigidbody>();
		playerAudio = GetComponent <AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Level 1 or higher allows jumping, and level 2 or higher also allows the attack trigger.
		if (level >= 1) {
			if (Input.GetButtonDown ("RMB") && RB.velocity.y == 0) {
				RB.AddForce (transform.up * JumpForce, ForceMode.Impulse);
				PlayerModelAnimations.SetTrigger ("Jump");
				PlayJumpAudio ();
			}
		}

		if (level >= 2) {
			if (Input.GetButtonDown ("LMB")) {
				PlayerModelAnimations.SetTrigger ("Attack");

			}
		}


		// Falling is true while airborne.
		PlayerModelAnimations.SetBool ("Falling", !isGrounded);
		PlayerModelAnimations.SetBool("Move", h != 0 && RB.velocity.y == 0 || v != 0 && RB.velocity.y == 0);

	}


	void FixedUpdate (){

		h = Input.GetAxis ("Horizontal");
		v = Input.GetAxis ("Vertical");


		// The force applied here is the MoveDir from the previous physics step, because it is
		// rebuilt on the next line.
		RB.AddForce(MoveDir);
		MoveDir = transform.forward * v * Speed + transform.right * h * Speed;


		if (RB.velocity.y != 0) {
			Speed = MaxSpeed;
			RB.AddForce (Vector3.down * GravityForce, ForceMode.Acceleration);
			isGrounded = false;
		} else if (RB.velocity.y == 0) {
			Speed = OldSpeed;
			isGrounded = true;
		}


		if(h != 0 || v != 0){
			Quaternion rotation = Quaternion.LookRotation(new Vector3(RB.velocity.x, 0.0f, RB.velocity.z));
			PlayerModel.localRotation = Quaternion.Slerp(PlayerModel.localRotation, rotation, TurnSpeed * Time.deltaTime);
		}

	}


	void PlayJumpAudio(){
		playerAudio.clip = playerClips [0];
		playerAudio.Play ();
	}

}
