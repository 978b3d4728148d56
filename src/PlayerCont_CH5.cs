/*
 * Player controller. The body copies the camera rotation and the raw axes push the rigidbody. LMB
 * punches through a three-step combo behind a cooldown, and RMB dashes behind a separate timer.
 * The axes are sampled in FixedUpdate and used by Update for the walk flag and the dash direction.
 */
using UnityEngine;

public class PlayerCont_CH5 : MonoBehaviour
{
    public Transform cam;
    public Transform attackPos;
    public LayerMask enemies;
    public Transform playerModel;
    Animator anim;
    Rigidbody rb;
    public float Speed;
    float actualSpeed;
    public float DashForce;
    public int punchMode;
    public float Range;

    public bool isRage;
    public float DamageA;
    public float DamageB;
    public float DamageC;

    public float delay;
    float aDelay;

    public float dashDelay;
    float aDash;

    float h, v;
    Vector3 movement;

    private void Awake()
    {
        anim = playerModel.GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        transform.rotation = cam.rotation;
        // Combo cycle: starting from 0, presses give 1, 2 and then 3. The 3 is sent to the
        // animator in that frame and reset to 0 at the start of the next frame.
        if(punchMode > 2)
        {
            punchMode = 0;
        }

        if (h !=0 || v !=0)
        {
            anim.SetBool("Walk", true);
        }
        else
        {
            anim.SetBool("Walk", false);
        }

        if (aDelay <= 0)
        {
            if (Input.GetButtonDown("LMB"))
            {
                aDelay = delay;
                punchMode++;
                anim.SetTrigger("Punch");
                
                AttackGeneric();
            }
        }

        if(Input.GetButtonDown("RMB") && aDash <= 0)
        {
            Dash(h, v);
        }

        anim.SetInteger("Combo", punchMode);

        // Both timers count down every frame and are not clamped, so they keep falling below zero
        // while idle.
        aDelay -= Time.deltaTime;
        aDash -= Time.deltaTime;

        // Adds extra downward force whenever moving vertically, for faster falls; scaled by the
        // frame time so the frame rate doesn't change it.
        if(rb.velocity.y != 0)
        {
            rb.AddForce(Vector3.down * 100 * Time.deltaTime, ForceMode.Impulse);
        }
    }

    private void FixedUpdate()
    {
        h = Input.GetAxisRaw("Horizontal");
        v = Input.GetAxisRaw("Vertical");

        // The force uses the movement computed on the previous step, so it trails the input by one
        // physics step. Raw axes make diagonal movement about 1.41 times faster.
        rb.AddForce(movement, ForceMode.Acceleration);
        movement = transform.forward * v * Speed + transform.right * h * Speed;
    }

    private void AttackGeneric()
    {
        RaycastHit hit;
        // Casts a ray from attackPos along its forward direction for up to Range units.
        Physics.Raycast(attackPos.position, attackPos.forward, out hit, Range);
    }

    private void Dash(float h, float y)
    {
        // Raw axes give -1, 0 or 1, so a diagonal dash is about 1.41 times stronger than a
        // straight one. The dash follows the body's facing.
        Vector3 dash = transform.right * h + transform.forward * y;
        rb.AddForce(dash * DashForce, ForceMode.Impulse);
    }
}
