/*
 * Runs a first-person player whose click does different things depending on the zone it is in,
 * reported through static flags. Weapon zones set actionArea, NPC and pick-up zones set talkArea
 * and pickupArea, and NPCs and held objects set talking and holding. In a weapon zone a click
 * attacks along the camera's forward ray. In a talk zone a click casts a ray from the mouse to
 * start an NPC conversation or to pick up or drop an object. Sounds come from clips by index: 0
 * enter, 1 holster, 2 denial, 3 attack.
 */
using UnityEngine;

public class CH2Controller : MonoBehaviour {

	UnityStandardAssets.Characters.FirstPerson.FirstPersonController fp;

	[Header("Trigger Booleans")]
	public static bool actionArea;
	public static bool talkArea;
	public static bool pickupArea;
	public static bool holding;
	public static bool talking;

	[Header("Audio")]
	AudioSource playerAudio;
	public AudioClip[] clips;


	Camera cam;
	public Transform holdingPOS;

	[Header("Abilities")]
	public bool canJump;
	public bool canPickup;



	[Header("Weapon")]
	public Transform wepObj;
	Animator wepAnim;
	public float r;
	public float wepDamage;
	float timeBetweenAttackA;
	public float TimeBetweenAttack;

	[Header("UI")]
	public Transform selectUI;
	Animator selectUIAnim;

	void Awake () {
		selectUIAnim = selectUI.GetComponent <Animator>();
		wepAnim = wepObj.GetComponent <Animator> ();
		fp = GetComponent <UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ();
		cam = GetComponent <Camera> ();
		playerAudio = GetComponent <AudioSource> ();
		// Cleared here because static values are not reset when a scene loads.
		actionArea = false;

		// When jumping is off, the FirstPersonController's jump speed is set to zero and its jump
		// and land sounds are cleared.
		if (canJump == false) {
			fp.m_JumpSound = null;
			fp.m_LandSound = null;
			fp.m_JumpSpeed = 0;
		}


	
	}

	// Update is called once per frame
	void Update () {

		// Attacks wait TimeBetweenAttack after the last one.
		if (actionArea == true && Input.GetButtonDown ("LMB") && timeBetweenAttackA <= 0) {
			Attack ();
		}

		// Talk and pick-up only run inside a talk area; one click can trigger Interact and Pickup in
		// the same frame. A talk already going on is stepped by the NPC.
		if (talkArea == true) {
			if (Input.GetButtonDown ("LMB") && talking == false){
				Interact ();
			}

			if (pickupArea == true && canPickup == true && Input.GetButtonDown ("LMB")) {
				Pickup ();
			}

			// The denial sound answers a pick-up that this player can't do.
			if (pickupArea == true && canPickup == false) {
				if (Input.GetButtonDown ("LMB")) {
					PlayDenialSound ();
				}
			}
		}

	}

	void FixedUpdate (){
		if (timeBetweenAttackA >= 0){
			// Counts down the attack cooldown once per physics step; inside FixedUpdate,
			// Time.deltaTime gives the fixed step length.
			timeBetweenAttackA -= Time.deltaTime;
		}
	}

	public void PlayEnterSound (){
		playerAudio.clip = clips [0];
		playerAudio.Play ();
	}

	public void PlayHolsterSound (){
		playerAudio.clip = clips [1];
		playerAudio.Play ();
	}

	void Attack (){

		timeBetweenAttackA = TimeBetweenAttack;
		playerAudio.clip = clips [3];
		playerAudio.Play ();


		RaycastHit hit;

		// The ray starts at the camera and follows its forward axis for at most r units.
		if (Physics.Raycast (cam.transform.position, cam.transform.forward, out hit, r)){
			Breakable BK = hit.transform.GetComponent <Breakable>();

			if (BK != null) {
				// A Breakable that is hit is destroyed outright, whatever its health.
				Destroy (BK.gameObject);
				Debug.Log ("Success");
			}

		}
	}

	void PlayDenialSound(){
		playerAudio.clip = clips [2];
		playerAudio.Play ();
	}

	void Interact (){

			RaycastHit hit;
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit)){
				NPCh2 NPC = hit.transform.GetComponent <NPCh2>();

				if (NPC != null) {
					selectUIAnim.SetTrigger ("Confirm");
					NPC.StartConversation ();
					Debug.Log ("Success");
				}

			}

	}


	void Pickup(){

		RaycastHit hit;
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);

		if (Physics.Raycast (ray, out hit)) {

			// The holding flag decides the action for whichever PickupObject the ray hits: with
			// nothing held it is picked up, otherwise it is let go.
			if (hit.transform.GetComponent <PickupObject> () && !holding) {
				hit.transform.GetComponent <PickupObject> ().PickUp ();
				Debug.Log ("test");

			} else if (hit.transform.GetComponent <PickupObject> () && holding) {
				hit.transform.GetComponent <PickupObject> ().LetGo ();
			}
		}

	}




}
