/*
 * Moves a Rigidbody player from axis input and jumps on a right-mouse press. FixedUpdate stores h
 * and v and sets the speed and isGrounded; Update reads them to drive the animator. A vertical
 * velocity of exactly zero counts as being on the ground.
 */
using UnityEngine;

public class Simple3D_Player : MonoBehaviour {

	public float TurnSpeed;
	public float Speed;
	public float OldSpeed;
	public float MaxSpeed;
	public float JumpForce;
	public float GravityForce;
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

	// Use this for initialization
	void Start () {

		PlayerModel = transform.GetChild (0);
		PlayerModelAnimations = PlayerModel.GetComponent <Animator> ();
		RB = GetComponent <Rigidbody>();
		playerAudio = GetComponent <AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetButtonDown ("RMB") && RB.velocity.y == 0) {
			RB.AddForce (transform.up * JumpForce, ForceMode.Impulse);
			PlayerModelAnimations.SetTrigger ("Jump");
			PlayJumpAudio ();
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


		// Any vertical velocity other than zero, rising or falling, switches to MaxSpeed and adds
		// GravityForce as extra downward acceleration; exactly zero restores OldSpeed.
		if (RB.velocity.y != 0) {
			Speed = MaxSpeed;
			RB.AddForce (Vector3.down * GravityForce, ForceMode.Acceleration);
			isGrounded = false;
		} else if (RB.velocity.y == 0) {
			Speed = OldSpeed;
			isGrounded = true;
		}


		if(h != 0 || v != 0){
			// Eases the model toward its horizontal velocity by TurnSpeed times deltaTime; with
			// TurnSpeed 5 and a 0.02 s step, each step covers a tenth of the remaining angle.
			Quaternion rotation = Quaternion.LookRotation(new Vector3(RB.velocity.x, 0.0f, RB.velocity.z));
			PlayerModel.localRotation = Quaternion.Slerp(PlayerModel.localRotation, rotation, TurnSpeed * Time.deltaTime);
		}

	}


	void PlayJumpAudio(){
		playerAudio.clip = playerClips [0];
		playerAudio.Play ();
	}

}
