/*
 * Moves a Rigidbody relative to its own facing and jumps on RMB with an impulse of jumpForce.
 */
using UnityEngine;

public class HackNSlashTest : MonoBehaviour {
    public float speed;
    public float attackdamage;
    public float damagemultiplier;
    public float jumpForce;
    public float DownForce;
    Rigidbody rb;
    float h;
    float v;
    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("RMB"))
        {
            rb.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
        }
       
	}
    void FixedUpdate()
    {
        h = Input.GetAxisRaw("Horizontal");
        v = Input.GetAxisRaw("Vertical");
        // The forward and sideways offsets are summed, so diagonal input moves faster. Speed 4
        // with both axes at 1 gives about 5.66 units per second.
        rb.MovePosition(transform.position + transform.forward * speed * v * Time.deltaTime +transform.right * speed * h * Time.deltaTime);
    }
}
