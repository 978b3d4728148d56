/*
 * Tank-style controls. Vertical input moves the Rigidbody along its facing with MovePosition, and
 * Horizontal input turns it. The first child's Animator gets the Move and InAir flags.
 */
using UnityEngine;

public class FP_Player_Tank : MonoBehaviour {
    public float Speed;
    public float rotSpeed;
    public float JumpForce;
    public float GravityForce;
    Rigidbody RB;
    Animator anim;
    Transform camera;
    bool isAirborne;
    void Start()
    {
        camera = transform.GetChild(0);
        anim = camera.GetComponent<Animator>();
        RB = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Any vertical motion counts as airborne.
        isAirborne = RB.velocity.y != 0;
    }
    void FixedUpdate()
    {
        float h = Input.GetAxis("Horizontal") ;
        float v = Input.GetAxis("Vertical");
        Vector3 forward = transform.forward * v;
        // Speed is in units per second. Speed 5 at full input with 0.02 s steps moves 0.1 units
        // per step.
        RB.MovePosition(transform.position + forward * Speed * Time.deltaTime);
        transform.Rotate(0, h * rotSpeed, 0);
        anim.SetBool("Move",v!=0);
        anim.SetBool("InAir", isAirborne);
        // The extra downward acceleration applies only while falling, so descents are quicker than
        // rises. GravityForce 10 adds 10 units/s² to gravity.
        if (RB.velocity.y < 0)
        {
            RB.AddForce(Vector3.down * GravityForce, ForceMode.Acceleration);
        }

    }


}
