/*
 * Flight controls for a Rigidbody. In Update, LMB gives an impulse of flapForce along the facing.
 * Each physics step, FixedUpdate aims the object at pivot, sets pivot's height from Vertical input
 * and yaws by h * rotSpeed.
 */
using UnityEngine;

public class BirdSeedTest : MonoBehaviour {
    public float flapForce;
    public float rotSpeed;
    Rigidbody RB;
    Rigidbody PivotRB;
    float h;
    float v;
    public float clamp;
    public Transform pivot;
    public Transform player;
    public float nextFlap;
	// Use this for initialization
	void Start () {
        RB = GetComponent<Rigidbody>();
        pivot.GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("LMB"))
        {
            RB.AddForce(transform.forward * flapForce,ForceMode.Impulse);
        }
	}
    void FixedUpdate()
    {
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");
        transform.LookAt(pivot);
        // pivot sits on the world y axis. With clamp 5 and full Vertical input it is at (0, 5, 0),
        // which tilts the look direction up.
        pivot.position = new Vector3(0,v * clamp,0);
        transform.Rotate(0, h * rotSpeed, 0);
    }
}
