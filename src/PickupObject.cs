using UnityEngine;

/// <summary>
/// Object that the player can pick up, carry at a hold point and throw.
/// </summary>
public class PickupObject : MonoBehaviour {

	CH2Controller ch2;

	public Transform player;
	Rigidbody rb;
	public float moveSpeed;


	// Use this for initialization
	void Start () {
		// player must carry a CH2Controller.
		ch2 = player.GetComponent <CH2Controller> ();
		rb = GetComponent <Rigidbody> ();
	
	}
	
	// Update is called once per frame
	void Update () {
		

	

	if (CH2Controller.holding == true && transform.parent == ch2.holdingPOS) {
		// Moves a fraction of moveSpeed times deltaTime toward the hold point each frame while this
		// object is held.
		transform.position = Vector3.Lerp (transform.position, ch2.holdingPOS.position, moveSpeed * Time.deltaTime);
		}
	}

	// The zone around the object is a talk and pick-up area while the player is inside.
	void OnTriggerEnter (Collider other){
		if (other.gameObject.CompareTag ("Player")) {
			CH2Controller.talkArea = true;
			CH2Controller.pickupArea = true;
		}
	}

	void OnTriggerExit (Collider other){
		if (other.gameObject.CompareTag ("Player")) {
			CH2Controller.talkArea = false;
			CH2Controller.pickupArea = false;
		}
	}

	public void PickUp (){
		CH2Controller.holding = true;
		transform.rotation = ch2.holdingPOS.rotation;
		// Parenting makes the object follow the hold point.
		transform.parent = ch2.holdingPOS;
		// Kinematic so gravity and collisions don't move it while carried.
		rb.isKinematic = true;
	}

	public void LetGo(){
		transform.parent = null;
		rb.isKinematic = false;
		// Thrown forward with an impulse of moveSpeed after physics is turned back on.
		rb.AddForce (transform.forward * moveSpeed, ForceMode.Impulse);
		CH2Controller.holding = false;
	}

}
