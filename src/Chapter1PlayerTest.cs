/*
 * Holds tuning values and, in Start, caches the Rigidbody, the first child and that child's
 * Animator. Update and FixedUpdate have empty bodies.
 */
using UnityEngine;

public class Chapter1PlayerTest : MonoBehaviour {
    public float speed;
    public float turnSpeed;
    public float jumpForce;
    public float gravForce;
    public int trickMultiplier;
    Rigidbody RB;
    Transform playermodel;
    Animator pAnim;
    float h;
    float v;
    // Use this for initialization
    void Start () {
        RB = GetComponent<Rigidbody>();
        // The player model must be child 0 and carry the Animator.
        playermodel = transform.GetChild(0);
        pAnim = playermodel.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void FixedUpdate()
    {

    }
}
