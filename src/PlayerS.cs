/*
 * Drives the player character: Update reads one-shot input, ground state, timers and landing, and
 * FixedUpdate applies camera-relative movement, extra gravity, jumps and model turning through the
 * Rigidbody. The static isLooking flag switches between a third-person free-look camera and a
 * first-person camera. While it is set, look_check applies first-person settings every physics
 * step, and Open restores third-person when the right mouse button is released. A shared cooldown,
 * delayA, throttles both jumps and camera switches. The static pVector, inEvent and instance
 * fields let other scripts read the position, freeze input and reach this object, and outfits are
 * kept in PlayerPrefs and applied through outfitTexHolder.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Utility;

public class PlayerS : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can use it from their own Start.
    /// </summary>
    public static PlayerS instance;
    PlayerH hp;
    /// <summary>
    /// Copy of the position written each Update, so NPCLv1 can read it without a reference to this
    /// object.
    /// </summary>
    public static Vector3 pVector;
    /// <summary>
    /// While true, Update and FixedUpdate skip all input, movement and timers; h3_transportation
    /// sets it while its menu is open.
    /// </summary>
    public static bool inEvent;
    public int groundType;

    [Header("Speed Parameters")]
    public float speed;
    /// <summary>
    /// pSpeed is the walking speed that speed is restored to after looking, landing or enableRB;
    /// tSpeed scales the model's turn rate.
    /// </summary>
    public float pSpeed, tSpeed;
    public float grav;
    public bool isTalking;
    bool isGrounded;

    [Header("Player")] 
    public Transform mesh;
    SkinnedMeshRenderer sMesh;
    Rigidbody rb;
    [HideInInspector] public Transform pModel;
    [HideInInspector] public Animator pAnim;
    AudioSource pAudio;

    [Header("Audio Clips")] 
    public AudioClip jumpClip;
    public AudioClip landClip, switchClip;
    public AudioClip[] walkClips;
    float switchDelay;

    AudioListener aud1, aud2;
    bool dash, jump;

    [Header("Ground")]
    public LayerMask ground;
    public float sRadius;
    /// <summary>
    /// Input axes, zeroed while looking or by disableRB.
    /// </summary>
    public float h,v;
    Vector3 moveDir;

    [Header("Movement Actions")]
    public float jumpForce;
    /// <summary>
    /// Cooldown for jumping and the camera switch; it counts down in Update and each of those
    /// actions refills it to delay.
    /// </summary>
    [HideInInspector]public float delayA;
    public float delay;
    bool isPrevGround;
    public float step;
    /// <summary>
    /// Countdown to the next footstep sound, which only runs down while moving on the ground.
    /// </summary>
    float stepA;
    Quaternion bRot;
    /// <summary>
    /// Seconds spent airborne, growing until just past jTime; movement control continues while j
    /// &lt;= jTime, and Landing resets it.
    /// </summary>
    float j;
    public float jTime;  
    float a;

    [Header("Camera")]
    public static bool isLooking;
    public Transform Camera;
    FreeLookCam fl;
    trig_Alert tr;
    Collider col;
    public Camera camReal;
    public GameObject camToDisable;
    public bool newAngle;
    /// <summary>
    /// Yaw of the first-person holder, captured in LateUpdate so Open can turn the free-look camera
    /// and model the same way.
    /// </summary>
    float y;

    [Header("UI")]
    public Transform switchUI;
    Animator switchAnim;
    Quaternion defQuat;
    public GameObject cursor;
    Transform mc;

    [HideInInspector]public SimpleMouseRotator mr;

    public bool notFirstLand;

    Shooting shoot;
    bool hasJumped;
    
    public int currOutfit;
    private void Awake()
    {
        shoot = GetComponent<Shooting>();
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        aud1 = camReal.transform.GetComponent<AudioListener>();
        aud2 = camToDisable.GetComponent<AudioListener>();
       hp = GetComponent<PlayerH>();
        // Health handling is switched on only in scenes declared as action scenes.
        if (sceneDeclare.instance.sceneType == sceneDeclare.s.action)
        {
            hp.enabled = true;
        }
        else if(hp.enabled == true)
        {
            hp.enabled = false;
        }
        // sMesh must be set before SwapOutfit, which applies the saved outfit (default 0) to it.
        sMesh = mesh.GetComponent<SkinnedMeshRenderer>();
        int c = PlayerPrefs.GetInt("currOutfit", 0);
        SwapOutfit(c);
        switchAnim = switchUI.GetComponent<Animator>();
        // Expected hierarchy: child 0 is the model, and its child 0 holds the first-person mouse
        // rotator, alert trigger and collider.
        pModel = transform.GetChild(0);
        mc = pModel.GetChild(0);
        mr = mc.GetComponent<SimpleMouseRotator>();
        tr = mc.GetComponent<trig_Alert>();
        col = mc.GetComponent<Collider>();
        pAnim = pModel.GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
        pAudio = GetComponent<AudioSource>();
        // Starts with a full cooldown, so no jump or switch is accepted during the first delay
        // seconds.
        delayA = delay;
        fl = Camera.GetComponent<FreeLookCam>();
        holderPlayer.instance.SetPos();
    }

    /// <summary>
    /// Turns the player's AudioSource off for 0.4 s and then back on.
    /// </summary>
    IEnumerator muteBriefly()
    {
        pAudio.enabled = false;
        yield return new WaitForSeconds(0.4f);
        pAudio.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        //anims-----------------------
        pAnim.SetBool("walk", (h != 0 || v != 0) && (isGrounded && inEvent == false && hasJumped == false));
        // Walking off a ledge does not set hasJumped, so only jumps play the fall animation.
        pAnim.SetBool("fall", (isGrounded == false) && hasJumped == true);

        //tracks player position for easy usage
        pVector = transform.position;
  
        if(inEvent == false)
        {
            if (Input.GetButtonDown("Q"))
            {
              inputSwapOutfit(false);
            }
            else if (Input.GetButtonDown("E"))
            {
              inputSwapOutfit(true);
            }

            //checks the ground/isGrounded
            isGrounded = Physics.CheckSphere(transform.position, sRadius, ground, QueryTriggerInteraction.Ignore);

            //what occurs in the event that you jump
            if (jump == false && delayA <= 0f && isGrounded == true)
            {
                // The press is latched here because GetButtonDown is only dependable in Update;
                // FixedUpdate then consumes it in Jump.
                jump = Input.GetButtonDown("SPC");
            }
            
            // Pressing right mouse only plays the switch sound and animation and starts the
            // cooldown; isLooking itself is set by UISwap.Swap.
            if (Input.GetButtonDown("RMB") && isLooking == false && delayA <= 0f && metaCont.isPaused == false)
            {
                pAudio.clip = switchClip;
                pAudio.PlayOneShot(pAudio.clip);
                switchAnim.SetTrigger("s");
                delayA = delay;
            }

            //timer: for coyote time 
            if (isGrounded == false && j <= jTime)
            {
                // j stops growing once it passes jTime, so with jTime 0.2 it tops out at about 0.2
                // plus one frame.
                j += Time.deltaTime;
            }

            //if you are walking
            if (stepA <= 0)
            {
                playStepSound();
            }

            if (delayA  > 0f)
            {
                delayA -= Time.deltaTime;
            }

            if ((hasJumped == true || j > 0f) && isGrounded == true)
            {
                // Landing runs on the first grounded frame after a jump or a fall, which resets the
                // coyote timer and speed.
                Landing();
            }

            isPrevGround = isGrounded;
        }
    }

    void FixedUpdate()
    {
        if (inEvent == false)
        {
            //if not looking you have to use inputs to move the player----
            if (isLooking == false)
            {
                h = Input.GetAxis("Horizontal");
                v = Input.GetAxis("Vertical");
            }

            //if looking, freeze the horizontal inputs to prevent changing their velocity
            else
            {
                h = 0;
                v = 0;
            }

            //if they're looking lock the cursor, fetch the mouse
            look_check();

            // Releasing right mouse while looking, once the cooldown has passed, returns to the
            // third-person view.
            if (Input.GetButton("RMB") == false && isLooking == true && delayA <= 0)
            {
                Open();
            }
   
            if(newAngle == false)
            {
                //get the movement direction
                moveDir = (h * Camera.right + v * Camera.forward);
            }

            if(newAngle == true)
            {
                moveDir = (h * camToDisable.transform.right + v * camToDisable.transform.forward);
            }
            

            // Normalizing gives every nonzero input full length, so h = 0.5 still moves at full
            // speed and a diagonal is no faster than a straight line; zero input stays zero.
            moveDir = transform.TransformDirection(moveDir.normalized);

            // Horizontal velocity is set directly, keeping the vertical part, only on ground or
            // within the coyote window; after that the body keeps its last horizontal velocity.
            if (isGrounded == true || (isGrounded == false && j <= jTime))
            {
                //move the player relative to their camera
                rb.velocity = new Vector3(
                   moveDir.x * speed,
                   rb.velocity.y,
                   moveDir.z * speed
                   );
            }
 
            if (isGrounded == false)
            {
                // Extra downward acceleration on top of physics gravity while airborne.
                rb.AddForce(Vector3.down * grav, ForceMode.Acceleration);
            }

            else if(isGrounded == true && isLooking == false)
            {
                // While walking on ground, the body is also pressed down with a force of 5.
                if (h != 0 || v != 0)
                    rb.AddForce(Vector3.down * 5f);

            }
            

            // Both checks are needed because jump stays latched from Update until a grounded
            // physics step.
            if (jump == true && isGrounded == true)
            {
                Jump();
            }


            //the movement direction relative to the model(for character only)
            Vector3 rot = Vector3.RotateTowards(pModel.forward, new Vector3(moveDir.x, 0, moveDir.z), tSpeed * Time.deltaTime, 0f);

            //LookRotation allows us to turn
            bRot = Quaternion.LookRotation(rot);

            //if they're moving do this
            if ((h != 0 || v != 0) && isLooking == false)
            {
                if (isGrounded == true)
                {
                    stepA -= Time.deltaTime;
                }
                // Slerps at the same tSpeed rate, applied only while moving and not looking.
                pModel.rotation = Quaternion.Slerp(pModel.rotation, bRot, tSpeed * Time.deltaTime);
            }
            else
            {
                // Standing still re-arms the footstep timer, so the first step sounds step seconds
                // after movement starts.
                stepA = step;
            }
        }
    }

    /// <summary>
    /// Leaves first-person view by swapping listeners so only the third-person one is on and
    /// pointing the free-look camera and model at the captured yaw y with zero tilt. It shows the
    /// body, hides the weapon and cursor and restores walking speed. It also resets the mouse
    /// rotator so the next look starts straight ahead.
    /// </summary>
    public void Open()
    {
        aud1.enabled = false;
        aud2.enabled = true;
        FreeLookCam.m_TiltAngle = 0f;
        FreeLookCam.m_LookAngle = y;
        pModel.rotation = Quaternion.Euler(0f, y, 0f);
        sMesh.enabled = true;
        cursor.SetActive(false);
        shoot.mesh.enabled = false;
        fl.enabled = true;
        camReal.enabled = false;
        camToDisable.SetActive(true);
        isLooking = false;
        speed = pSpeed;
        mc.rotation = Quaternion.identity;
        mr.m_OriginalRotation = Quaternion.identity;
        SimpleMouseRotator.m_TargetAngles = Vector3.zero;
        mr.enabled = false;
        tr.alertUI.SetActive(false);
    }
    /// <summary>
    /// Sets vertical velocity to jumpForce while keeping horizontal velocity, then clears the latch
    /// and refills the shared cooldown.
    /// </summary>
    void Jump()
    {
        hasJumped = true;
        pAnim.SetTrigger("jmp");
        rb.velocity = new Vector3(rb.velocity.x, jumpForce, rb.velocity.z);

        jump = false;
        pAudio.clip = jumpClip;
        pAudio.PlayOneShot(pAudio.clip);
        delayA = delay;
    }
    void playStepSound()
    {
        stepA = step;
        // Index 0 holds the clip played last, so a random pick from 1 upward never repeats it; the
        // played clip is then swapped into slot 0. This needs at least two clips.
        int i = Random.Range(1, walkClips.Length);
        pAudio.clip = walkClips[i];
        pAudio.PlayOneShot(pAudio.clip);
        walkClips[i] = walkClips[0];
        walkClips[0] = pAudio.clip;
        stepA = step;
    }

    /// <summary>
    /// A landing after a fall rather than a jump also plays a footstep; resetting j ends the
    /// airborne state checked in Update.
    /// </summary>
    void Landing()
    {
        if (hasJumped == false)
            playStepSound();
        hasJumped = false;
        pAudio.clip = landClip;
        pAudio.PlayOneShot(pAudio.clip);
        //resets the coyote time timer
        j = 0f;
        speed = pSpeed;
    }

    /// <summary>
    /// Zeroes input and speed and makes the body kinematic so physics no longer moves it; enableRB
    /// undoes this and restores speed from pSpeed.
    /// </summary>
    public void disableRB()
    {
        h = 0;
        v = 0;
        speed = 0;
        rb.isKinematic = true;
    }

    public void enableRB()
    {
        speed = pSpeed;
        rb.isKinematic = false;
    }

    // LateUpdate is called after Update methods
    void LateUpdate()
    {
        // Read in LateUpdate, after all Update calls have turned mc this frame.
        y = mc.rotation.eulerAngles.y;
    }

    /// <summary>
    /// Applied every physics step while looking: it locks and hides the cursor, stops movement,
    /// shows the weapon and hides the body, and switches to the first-person camera and listener.
    /// The cursor object appears only in action scenes.
    /// </summary>
    public void look_check()
    {
        if (isLooking == true)
        {
            //boolean for swapping cameras
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            speed = 0f;
            shoot.mesh.enabled = true;
            sMesh.enabled = false;
            camToDisable.SetActive(false);
            if(sceneDeclare.instance.sceneType == sceneDeclare.s.action)
            {
                cursor.SetActive(true);
            }
            
            camReal.enabled = true;
            fl.enabled = false;
            mr.enabled = true;

            if (aud1.enabled == false)
            {
                aud1.enabled = true;
            }
            if (aud2.enabled == true)
            {
                
                aud2.enabled = false;
            }
        }
        
    }

    //shows the ground check sphere within the editor
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, sRadius);
    }

    /// <summary>
    /// pSpeed is zeroed as well because Landing, Open and enableRB copy it back into speed; a zero
    /// tSpeed also stops the model turning.
    /// </summary>
    public void PlayDeathAnimation()
    {
        speed = 0;
        pSpeed = 0;
        tSpeed = 0;
        pAnim.SetTrigger("d");
    }

  /// <summary>
  /// The local h here is the highest outfit number read from PlayerPrefs; the chosen outfit is
  /// applied and saved as currOutfit.
  /// </summary>
  public void inputSwapOutfit(bool isAdding)
  {//swapping outfit
          int i = PlayerPrefs.GetInt("currOutfit", 0);
          int h = PlayerPrefs.GetInt("outfit", 0);
          //up, add one to the index
           if(isAdding == true)
          {
              int j = i + 1;
              
              // Moving past the highest outfit wraps to 0, so with currOutfit 3 and outfit 3, j
              // becomes 0.
              if( j > h)
              {
                  j = 0;
              }
              SwapOutfit(j);
              PlayerPrefs.SetInt("currOutfit", j);
          }
          //down, subtract one from the hierarchy based on our max int
          else 
          {
              int g = i - 1;
              Debug.Log(g.ToString());
              // Going below 0 wraps to h, so currOutfit 0 with outfit 4 gives 4; both branches
              // give the same value when h is 9.
              if(g < 0)
              {
                if(h == 9)
                {
                    g = 9;
                }
                else
                {
                    g = h;
                }
              }
              SwapOutfit(g);
              PlayerPrefs.SetInt("currOutfit", g);
          }
  }

  /// <summary>
  /// outfit indexes both arrays in outfitTexHolder; the mesh is replaced only when it differs, and
  /// the texture goes on materials 1 and 2.
  /// </summary>
  public void SwapOutfit(int outfit)
  {
      //if for some reason the mesh isn't the appropriate mesh change this
      if(outfitTexHolder.instance.outfitMesh[outfit].sharedMesh != sMesh.sharedMesh)
      {
          sMesh.sharedMesh = outfitTexHolder.instance.outfitMesh[outfit].sharedMesh;
      }
      sMesh.materials[1].SetTexture("_MainTex", outfitTexHolder.instance.outfitTex[outfit]);
      sMesh.materials[2].SetTexture("_MainTex", outfitTexHolder.instance.outfitTex[outfit]);      
   }

}
