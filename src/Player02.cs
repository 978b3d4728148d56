/*
 * Rigidbody controller with a jump and one air dash. Update treats any vertical velocity as
 * airborne. RMB jumps when grounded and dashes forward when airborne if no dash has been used.
 * FixedUpdate applies Horizontal and Vertical input as acceleration relative to facing, turns the
 * body with mouse X and the pivot with mouse Y, and adjusts drag and extra fall force. Landing
 * resets both the dash and the drag.
 */
using UnityEngine;

public class Player02 : MonoBehaviour {

    public float Speed;
    public float rotSpeed;
    public float JumpForce;
    public float dashForce;
    float DownForce;
    public bool isAirborne;
    public bool hasDashed;
    public bool isMoving;
    int Jump;
    float h;
    float v;
    Rigidbody playerRB;
    Animator charAnim;
    public Transform Player;
    public Transform Pivot;
    public Transform Cam;
    
	// Use this for initialization
	void Awake () {
        playerRB = GetComponent<Rigidbody>();
        Player = transform.GetChild(0);
        charAnim = Player.GetComponent<Animator>();
        Pivot = transform.GetChild(1);
        Cam = Pivot.GetChild(0);
        hasDashed = false;
        DownForce = 5;
	}
	
	// Update is called once per frame
	void Update () {
        if (playerRB.velocity.y != 0)
        {
            isAirborne = true;
        }
        else if(playerRB.velocity.y == 0)
        {
            isAirborne = false;
            hasDashed = false;
            playerRB.drag = 1;
        }
        if (Input.GetButtonDown("RMB") && isAirborne == false)
        {
            playerRB.AddForce(transform.up * JumpForce, ForceMode.Impulse);
        }
        // This runs after the jump test on the same press. isAirborne is not updated until the
        // next frame, so one press never both jumps and dashes.
        if (Input.GetButtonDown("RMB") && isAirborne == true && hasDashed == false)
        {
            hasDashed = true;
            playerRB.AddForce(transform.forward * dashForce, ForceMode.Impulse);
        }
	}
    void FixedUpdate()
    {
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");
        CheckForMovement();
        float mousex = Input.GetAxis("Mouse X");
        float mousey = Input.GetAxis("Mouse Y");
        Vector3 forward = transform.forward * v;
        Vector3 right = transform.right * h;
        playerRB.AddForce(right * Speed,ForceMode.Acceleration);
        playerRB.AddForce(forward * Speed, ForceMode.Acceleration);
        // Drag 5 follows a dash, but the falling branch below resets it to 1. High drag therefore
        // lasts only while rising or level.
        if (hasDashed == true)
        {
            playerRB.drag = 5;
        }
        if (playerRB.velocity.y < 0)
        {
            playerRB.drag = 1;
            // The extra fall acceleration is half the dash force: dashForce 10 adds 5 units/s²
            // downward.
            playerRB.AddForce(Vector3.down * dashForce/2, ForceMode.Acceleration);
        }
        transform.Rotate(0, mousex * rotSpeed,0 );
        Pivot.Rotate(-mousey * rotSpeed, 0,0);
        // The camera aims at Pivot after the pitch is applied, keeping the view centred on it.
        Cam.LookAt(Pivot);
        charAnim.SetBool("Anim", h != 0 || v != 0);
    }
    /// <summary>
    /// Reads the h and v set earlier in the same FixedUpdate.
    /// </summary>
    void CheckForMovement()
    {
        if (h != 0 || v != 0)
        {
            isMoving = true;
        }
        else
        {
            isMoving = false;
        }
    }
}
