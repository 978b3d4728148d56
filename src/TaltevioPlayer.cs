/*
 * Third-person platformer controller for a Rigidbody. Update latches the jump button, ticks the
 * cooldown and airborne timers, raycasts for ground and picks speed and turn rate for the current
 * state, then plays footsteps and sets animator flags. FixedUpdate reads raw axes, applies
 * gravity, performs a pending jump and pushes the body along the camera-relative direction while
 * turning the model. Jumps are limited by a cooldown and by jumpInt, which counts air jumps taken
 * more than groundedtoNull seconds after leaving the ground and resets on landing. The static
 * instance and jVector expose the player and its position to other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TaltevioPlayer : MonoBehaviour
{
    private Quaternion bRot = Quaternion.identity;
    public static Vector3 jVector;
    public static TaltevioPlayer instance;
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
    public int health;
    public int MaxHealth;
    public Color invulnColor;
    private Color normalColor;
    private Renderer r;
    private bool isDead;

    [Header("Grounding")]
    public Transform playerFoot;
    public bool isGrounded;
    public LayerMask ground;
    public float rad;
    public float sphereRad;
    public bool holdingObject;
    private float groundedtoNullA;
    public float groundedtoNull;
    public Transform pickupPos;
    private int jumpInt;

    [Header("Visuals")]
    public Transform PlayerModel;
    private Animator PlayerModelAnimations;
    public Rigidbody RB;
    private float h;
    private float v;
    private Vector3 MoveDir;

    [Header("Jump / Step Data")]
    public float stepFloat;
    private float stepFloatA;
    public float jumpCooldown;
    private float jCooldownA;
    public int MaxJumpInt;
    private bool isInvuln;
    private bool jump;

    [Header("Audio")]
    private AudioSource playerAudio;
    public AudioClip playerClip;
    public AudioClip steps;
    public Transform Camera;
    Transform jParent;

    [Header("UI")]
    public Text healthText;

    private void Awake()
    {
        // Setting instance in Awake lets other scripts use it from their Start; the last
        // TaltevioPlayer to wake overwrites it.
        instance = this;
        jParent = transform.parent;
    }

    // Start is called before the first frame update
    void Start()
    {
        playerAudio = GetComponent<AudioSource>();

        PlayerModel = transform.GetChild(0);
        PlayerModelAnimations = PlayerModel.GetComponent<Animator>();
        RB = GetComponent<Rigidbody>();

        r = PlayerModel.GetChild(0).GetComponent<Renderer>();
        // Material slot 1 is the one tinted during invulnerability, and the colour stored here is
        // what invuln restores.
        normalColor = r.materials[1].color;
    }

    // Update is called once per frame
    void Update()
    {
        // The position is published every frame so other scripts can read it without a reference.
        jVector = transform.position;

        // The flag stays set until FixedUpdate clears it, so a press between physics steps is not
        // lost. Talking blocks new presses.
        if (!jump && !isTalking)
            jump = (Input.GetButtonDown("SPC") == true);

        // The cooldown counts down and floors at zero: 0.01 left with deltaTime 0.02 reaches
        // -0.01, then snaps to 0.
        if (jCooldownA >= 0)
            jCooldownA -= Time.deltaTime;
        if (jCooldownA <= 0)
            jCooldownA = 0;

        // Time off the ground. CheckGround zeroes it on contact, after this step has already added
        // one frame.
        if (!isGrounded)
            groundedtoNullA += Time.deltaTime;

        CheckGround();

        // These three blocks run in order, and talking while grounded lands in the last one, which
        // stops movement and turning. Talking in the air matches none, so Speed and TurnSpeed keep
        // their previous values.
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

        // stepFloatA counts down in FixedUpdate only during grounded movement, so a step sound
        // plays every stepFloat seconds of walking.
        if (stepFloatA <= 0)
            PlayStepAudio();

        PlayerModelAnimations.SetBool("Falling", !isGrounded);
        PlayerModelAnimations.SetBool("Move", !isTalking && isGrounded && (h != 0 || v != 0));
    }

    void FixedUpdate()
    {
        h = Input.GetAxisRaw("Horizontal");
        v = Input.GetAxisRaw("Vertical");

        MoveDir = (Camera.forward * v) + (Camera.right * h);
        MoveDir = transform.TransformDirection(MoveDir.normalized);

        // RotateTowards caps the turn at TurnSpeed * deltaTime radians per step: TurnSpeed 15 with
        // a 0.02 step gives 0.3 radians.
        Vector3 targetDirection = Vector3.RotateTowards(PlayerModel.forward, new Vector3(MoveDir.x, 0, MoveDir.z), TurnSpeed * Time.deltaTime, 0.0f);
        bRot = Quaternion.LookRotation(targetDirection);

        if (!isGrounded)
        {
            // Holding LMB in the air replaces GravityForce with a fixed downward acceleration of
            // 81.
            if (Input.GetButton("LMB"))
                RB.AddForce((Vector3.down * 81f), ForceMode.Acceleration);
            else 
                RB.AddForce((Vector3.down * GravityForce), ForceMode.Acceleration);
        }

        // The press is cleared whether or not the jump happens, so a press during cooldown is
        // dropped.
        if (jump)
        {
            jump = false;
            if (jCooldownA <= 0)
            {
                jCooldownA = jumpCooldown;

                // Air jumps within groundedtoNull seconds of leaving the ground do not count. With
                // MaxJumpInt 1, two later air jumps raise jumpInt to 1 and then 2, and the next
                // press fails until landing resets it.
                if (jumpInt <= MaxJumpInt)
                {
                    stepFloatA = stepFloat;
                    // The animator receives the count from before this jump's increment.
                    PlayerModelAnimations.SetInteger("JumpInt", jumpInt);

                    if (!isGrounded && groundedtoNullA > groundedtoNull)
                        jumpInt += 1;

                    // Replacing vertical velocity gives the same jump strength whether rising or
                    // falling; horizontal velocity is kept.
                    RB.velocity = new Vector3(RB.velocity.x, JumpForce, RB.velocity.z);
                    PlayJumpAudio();
                }

            }

        }

        if ((h != 0 || v != 0) && !isTalking)
        {
            RB.AddForce(MoveDir * Speed);
            // Slerp starts from the root's rotation rather than the model's, and a t of TurnSpeed
            // (15) is clamped to 1, so the model takes bRot directly.
            PlayerModel.localRotation = Quaternion.Slerp(transform.localRotation, bRot, TurnSpeed);

            // The step timer advances only on the ground. A step without input resets it, so the
            // first sound comes stepFloat seconds after moving starts.
            if (isGrounded)
                stepFloatA -= Time.deltaTime;
        }

        else
            stepFloatA = stepFloat;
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
        // Resetting the timer here limits Update to one step sound per stepFloat.
        stepFloatA = stepFloat;
    }

    void CheckGround()
    {
        RaycastHit hit;

        // Ground is a ray of length rad straight down from playerFoot; sphereRad is used only by
        // the gizmo.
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

    public void TakeDMG()
    {
        // Each call removes one point and starts a one-second colour tint through invuln.
        health -= 1;
        isInvuln = true;
        StartCoroutine(invuln());
    }

    public void bounce()
    {
        // Impulse adds JumpForce to the current momentum, while the FixedUpdate jump replaces
        // vertical velocity.
        RB.AddForce(transform.up * JumpForce, ForceMode.Impulse);
    }

    /// <summary>
    /// Overlapping runs each restore normalColor after their own second, so after quick repeated
    /// hits the tint ends one second after the first.
    /// </summary>
    IEnumerator invuln()
    {
        r.materials[1].color = invulnColor;
        yield return new WaitForSeconds(1);
        r.materials[1].color = normalColor;
        isInvuln = false;
    }

}
