using UnityEngine;

/// <summary>
/// Holds tuning fields only; no behaviour runs yet.
/// </summary>
public class LawnmowerSportsTest : MonoBehaviour {
    public float speed;
    public float turnSpeed;
    public float jumpForce;
    public float gravForce;
    public int trickMultiplier;
    Rigidbody RB;
    Transform playermodel;
    Animator pAnim;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
