/*
 * Drives a rigidbody player with force-based movement from the input axes, turns the model toward
 * the horizontal velocity, and fires an attack animation trigger on LMB behind a cooldown. The
 * axes are sampled in FixedUpdate and read again by Update to set the walking flag.
 */
using UnityEngine;

public class HackNSlashController : MonoBehaviour
{
    public Transform playerModel;
    public Transform attackPos;
    private Animator playerAnim;
    private Rigidbody rb;
    public float Damage;
    public float Speed;
    public float AttackDelay;
    private float realAttackDelay;
    public float JumpForce;
    public float DownForce;
    public float TurnSpeed;
    public LayerMask enemies;
    private Vector3 movement;
    
    private float h, v;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        playerAnim = playerModel.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // When the cooldown has expired, a click triggers the attack and restarts the timer at
        // AttackDelay; otherwise the timer counts down in frame time.
        if(realAttackDelay <= 0)
        {
            if (Input.GetButtonDown("LMB"))
            {
                Attack();
                realAttackDelay = AttackDelay;
            }
        }
        else
        {
            realAttackDelay -= Time.deltaTime;
        }

        // h and v come from the last physics step, so the walk flag can lag the input by one step.
        if(h != 0 || v != 0)
        {
            playerAnim.SetBool("m", true);
        }
        else
        {
            playerAnim.SetBool("m", false);
        }
    }

    private void FixedUpdate()
    {
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");

        movement = transform.forward * v * Speed + transform.right * h * Speed;
        // Capped at Speed so diagonals aren't faster; zero input stays zero.
        movement = Vector3.ClampMagnitude(movement, Speed);
        rb.AddForce(movement, ForceMode.Acceleration);

        if ( h != 0 || v != 0)
        {
            Quaternion quatA = Quaternion.LookRotation(new Vector3(rb.velocity.x, 0, rb.velocity.z));
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the turning rate
            // follows TurnSpeed per second of physics time.
            playerModel.localRotation = Quaternion.Slerp(playerModel.localRotation, quatA, TurnSpeed * Time.deltaTime);
        }
    }

    private void Attack()
    {
        playerAnim.SetTrigger("s");
    }
}
