/*
 * Platformer controller that does most of its work in Update. It reads smoothed axes, writes
 * horizontal Rigidbody velocity directly, adds a gravity force when airborne and turns the model
 * toward the move direction. It then updates the timers, ground state, speed and animator flags.
 * FixedUpdate only consumes the latched jump, under a cooldown and the jumpInt count, and applies
 * it as an upward impulse.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaltevioPlayerV2 : MonoBehaviour
{
    private Quaternion bRot = Quaternion.identity;
    public static Vector3 jVector;
    public bool inEvent;

    [Header("Speed")]
    public float TurnSpeed;
    public float Speed;
    public float OldSpeed;
    public float MaxSpeed;
    public float JumpForce;
    public float GravityForce;
    public bool isTalking;

    [Header("Health")]
    public float health;

    [Header("Grounding")]
    public Transform playerFoot;
    private bool isGrounded;
    public LayerMask ground;
    public float rad;
    public float sphereRad;
    public bool holdingObject;
    public float grav;
    private float groundedtoNullA;
    public float groundedtoNull;
    public Transform pickupPos;
    private int jumpInt;

    [Header("Visuals")]
    public Transform PlayerModel;
    private Animator PlayerModelAnimations;
    private Rigidbody RB;
    private float h;
    private float v;
    private Vector3 MoveDir;

    [Header("Jump / Step Data")]
    public float stepFloat;
    private float stepFloatA;
    public float jumpCooldown;
    private float jCooldownA;
    public int MaxJumpInt;
    private bool jump;

    [Header("Audio")]
    private AudioSource playerAudio;
    public AudioClip playerClip;
    public AudioClip steps;
    public Transform Camera;

    [Header("UI")]
    public Text healthText;

    // Start is called before the first frame update
    void Start()
    {
        playerAudio = GetComponent<AudioSource>();

        PlayerModel = transform.GetChild(0);
        PlayerModelAnimations = PlayerModel.GetComponent<Animator>();
        RB = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // The flag stays set until FixedUpdate clears it; talking blocks new presses.
        if (!jump && !isTalking)
            jump = (Input.GetButtonDown("SPC") == true);

        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");

        // Velocity is set rather than added, so horizontal motion stops on the frame input ends.
        // Speed 300 at deltaTime 0.016 gives about 4.8 units per second at full input.
        MoveDir = (h * Camera.right + v * Camera.forward);
        MoveDir = transform.TransformDirection(MoveDir.normalized);
        // Speed is scaled by deltaTime; the vertical velocity is kept, so jumps and falls act.
        RB.velocity = new Vector3(MoveDir.x * Speed * Time.deltaTime, RB.velocity.y, MoveDir.z * Speed * Time.deltaTime);

        // This uses the default force mode, so grav's effect shrinks as the body's mass grows.
        if (!isGrounded)
        RB.AddForce(Vector3.down * grav); 

        // Here deltaTime is the frame time: TurnSpeed 15 at 60 frames a second allows 0.25 radians
        // per frame.
        Vector3 targetDirection = Vector3.RotateTowards(PlayerModel.forward, new Vector3(MoveDir.x, 0, MoveDir.z), TurnSpeed * Time.deltaTime, 0.0f);
        bRot = Quaternion.LookRotation(targetDirection);


        // The step timer runs only on the ground with input. Stopping resets it to stepFloat, so
        // the first sound waits a full interval.
        if (h != 0 || v != 0)
        {
            if (isGrounded)
                stepFloatA -= Time.deltaTime;

            // The slerp smooths the model again toward the RotateTowards target, covering
            // TurnSpeed * deltaTime of the remaining angle.
            PlayerModel.rotation = Quaternion.Slerp(PlayerModel.rotation, bRot, TurnSpeed * Time.deltaTime);
        }

        else
            stepFloatA = stepFloat;

        // The cooldown counts down and floors at zero, so FixedUpdate's <= 0 check sees 0 once it
        // expires.
        if (jCooldownA >= 0)
            jCooldownA -= Time.deltaTime;
        if (jCooldownA <= 0)
            jCooldownA = 0;

        if (!isGrounded)
            groundedtoNullA += Time.deltaTime;

        // The airborne timer advances before this check, so on the landing frame it gains one more
        // deltaTime before CheckGround zeroes it.
        CheckGround();

        // These blocks run in order, and talking while grounded lands in the last one, which stops
        // movement. Talking in the air matches none and keeps the previous Speed and TurnSpeed.
        if (!isGrounded && !isTalking) //Speed needs to be here otherwise it's a bad player experience
        {
            TurnSpeed = 15;
            Speed = MaxSpeed;
        }

        if (isGrounded && !isTalking) //Speed needs to be here otherwise it's a bad player experience
        {
            TurnSpeed = 15;
            Speed = OldSpeed;
            jumpInt = 0;
        }

        if (isTalking && isGrounded) //Speed needs to be here otherwise it's a bad player experience
        {
            TurnSpeed = 0;
            Speed = 0;
        }

        // PlayStepAudio resets stepFloatA, giving one sound per stepFloat of grounded movement.
        if (stepFloatA <= 0)
            PlayStepAudio();

        PlayerModelAnimations.SetBool("Falling", !isGrounded);
        PlayerModelAnimations.SetBool("Move", !isTalking && isGrounded && (h != 0 || v != 0));
    }

    void FixedUpdate()
    {
        if (jump)
        {
            // The press is cleared even when the cooldown blocks it, so that press is lost.
            jump = false;
            if (jCooldownA <= 0)
            {
                jCooldownA = jumpCooldown;
                // Air jumps within groundedtoNull seconds of takeoff do not count. With MaxJumpInt
                // 0, one later air jump is allowed, raising jumpInt to 1, and further presses fail
                // until landing.
                if (jumpInt <= MaxJumpInt)
                {
                    stepFloatA = stepFloat;
                    PlayerModelAnimations.SetInteger("JumpInt", jumpInt);

                    if (!isGrounded && groundedtoNullA > groundedtoNull)
                        jumpInt += 1;

                    // Impulse adds to the current velocity, so a jump while falling fast rises
                    // less than a jump from rest.
                    RB.AddForce(transform.up * JumpForce, ForceMode.Impulse);
                    PlayJumpAudio();
                }
            }
        }
    }

    void PlayJumpAudio()
    {
        playerAudio.clip = playerClip;
        playerAudio.Play();
    }

    void PlayStepAudio()
    {
        playerAudio.clip = steps;
        playerAudio.Play();
        stepFloatA = stepFloat;
    }

    void CheckGround()
    {
        RaycastHit hit;

        // Grounded means a ray of length rad straight down from playerFoot hits the ground mask;
        // sphereRad only sizes the gizmo.
        if (Physics.Raycast(playerFoot.position, Vector3.down, out hit, rad, ground))
        {
            isGrounded = true;
            groundedtoNullA = 0;
        }
        else
            isGrounded = false;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Debug.DrawLine(playerFoot.position, playerFoot.position + (Vector3.down * rad));
        Gizmos.DrawWireSphere(playerFoot.position + (Vector3.down * rad), sphereRad);
    }

}
