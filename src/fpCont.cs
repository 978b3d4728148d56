/*
 * Moves the body through physics. FixedUpdate pushes along its forward axis by vertical input
 * times speed and turns it about the up axis by horizontal input times turnSpeed per second.
 * Update publishes the position in the static pos.
 */
using UnityEngine;
using Facepunch.Steamworks;

public class fpCont : MonoBehaviour
{
    private Rigidbody rb;
    public float speed;
    public float turnSpeed;
    private float x, y;

    private bool isTouching;
    public static Vector3 pos;
    
    Vector3 mov, rot, truMov;
    private Quaternion newRot;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        pos = gameObject.transform.position;
    }

    void FixedUpdate()
    {
        x = Input.GetAxis("Horizontal");
        y = Input.GetAxis("Vertical");

        mov = y * transform.forward;
        
        rb.AddForce(mov * speed);

        transform.Rotate(0, (x * turnSpeed) * Time.deltaTime, 0);
    }
}
