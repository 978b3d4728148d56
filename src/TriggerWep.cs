/*
 * Marks a weapon zone. While the player-tagged object is inside, CH2Controller.actionArea is true,
 * and entering or leaving plays the controller's enter or holster sound.
 */
using UnityEngine;

public class TriggerWep : MonoBehaviour {

	public GameObject player;
	CH2Controller CH2;
	// Use this for initialization
	void Start () {
		// If no player is assigned, it falls back to the object named PLAYERCH2.
		if (player == null){
			player = GameObject.Find ("PLAYERCH2");
		}
		CH2 = player.GetComponent <CH2Controller> ();
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter (Collider other){

		if (other.gameObject.CompareTag ("Player")) {
			CH2Controller.actionArea = true;
			CH2.PlayEnterSound ();
			Debug.Log ("enter");
		}

	}

	void OnTriggerExit (Collider other){
	
		if (other.gameObject.CompareTag ("Player")) {
			CH2.PlayHolsterSound ();
			CH2Controller.actionArea = false;
			Debug.Log ("exit");
		}

	}
}
