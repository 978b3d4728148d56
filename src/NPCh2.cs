using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// NPC dialogue driven by an index stepped with the mouse buttons and limited by a delay between
/// presses.
/// </summary>
public class NPCh2 : MonoBehaviour {

	public bool isTalking;

	public int dialogueInt;
	int endInt;
	bool ended;

	public AudioClip audio;
	AudioSource aSource;

	public Transform UI;
	public Text textUI;
	public string[] dialogueText;

	Animator uiAnimator;

	public float timeDelay;
	float timeDelayA;



	// Use this for initialization
	void Start () {
		aSource = GetComponent <AudioSource> ();
		uiAnimator = UI.GetComponent <Animator> ();

		// Ends just past the last line; e.g. 3 lines give endInt 3, so the click after the last line
		// closes the conversation.
		endInt = dialogueText.Length;
	}
	
	// Update is called once per frame
	void Update () {
		// The panel shows whenever isTalking is true.
		uiAnimator.SetBool ("UIShow", isTalking == true);

		if (isTalking == true) {
			// Written every frame while this NPC talks.
			CH2Controller.talking = true;

			// Non-short-circuit &, so both sides are evaluated.
			if ((Input.GetButtonDown ("LMB") & timeDelayA <= 0)) {
				dialogueInt++;
				timeDelayA = timeDelay;
				uiAnimator.SetTrigger ("Select");

			}
			if ((Input.GetButtonDown ("RMB") & timeDelayA <= 0)) {
				timeDelayA = timeDelay;
				// Nothing here keeps the index from going below zero.
				dialogueInt--;
				uiAnimator.SetTrigger ("Select");
			}

			if (timeDelayA > 0){
				timeDelayA -= Time.deltaTime;
			}


			// Exact match only, so the conversation ends just when stepping forward lands on
			// endInt.
			if (dialogueInt == endInt) {
				endConversation ();
			}

			SelectUI ();
		} else if (ended == true) {
			// Only the NPC whose talk just ended clears the shared flag, a frame later.
			CH2Controller.talking = false;
			ended = false;
		}
	}

	void FixedUpdate (){

	}

	void endConversation(){
		isTalking = false;
		ended = true;
	}

	public void StartConversation (){
		isTalking = true;
		dialogueInt = 0;
		// Starting with the delay keeps the click that opened the talk from also advancing it.
		timeDelayA = timeDelay;
		SelectUI ();
	}

	// The zone around the NPC is a talk area while the player is inside.
	void OnTriggerEnter (Collider other){
		if (other.gameObject.CompareTag ("Player")) {
			CH2Controller.talkArea = true;
		}
	}

	void OnTriggerExit (Collider other){
		if (other.gameObject.CompareTag ("Player")) {
			CH2Controller.talkArea = false;
		}
	}

	public void SelectUI (){
		textUI.text = (dialogueInt >= 0 && dialogueInt < dialogueText.Length) ? dialogueText [dialogueInt] : "";
	}

}
