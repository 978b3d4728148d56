/*
 * Drives a melee enemy that becomes alert while the player is inside its sphere trigger. When
 * alert, it grows the trigger to radMax and paths to PlayerS.pVector. Within attackRad it runs
 * gAttack, which triggers the animation, waits a quarter second, damages the player through
 * PlayerH and moves the enemy back to returnPoint if one is set. Update keeps the alert marker and
 * walk animation in step and times footsteps from the agent's velocity. alertToPlayerPresence lets
 * other code raise the alert unless notAlert is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;
using Facepunch.Steamworks;
using TMPro;

public class gruntAI : MonoBehaviour
{
    private NavMeshAgent nm;
    public Transform eModel;
    private Animator eAnim;
    private SphereCollider sc;
    public float radMin, radMax, animTime, warningRad, attackRad = .75f;
    private AudioSource aud;
    public AudioClip swing;
    public int dmgINT;
    
    private bool isAlert;
    private bool isWalking;
    private bool isAttacking;
    public bool isDead;

    [Header("AI Controls")]
    public bool notAlert;
    
    public Transform player;
    public Transform attackPoint;
    public Transform returnPoint;

    public GameObject atk, alertObj;
    private RaycastHit ht;

    public LayerMask playerMask;
    private EHealth h;
    float sTime;
    public float mxStep;
    
    private AudioSource enemyAudio;
    public AudioClip alertSound, walkSound;

    private void Awake()
    {
        // A dmgINT left at 0 in the inspector becomes 1, so every hit does some damage.
        if (dmgINT == 0)
        {
            dmgINT = 1;
        }
        
        eModel = transform;
        // eModel is always replaced with this object's own transform, so the Animator must sit on
        // this object.
        eAnim = eModel.GetComponent<Animator>();
        enemyAudio = GetComponent<AudioSource>();
        aud = GetComponent<AudioSource>();
        h = GetComponent<EHealth>();
        sc = GetComponent<SphereCollider>();
        sc.radius = radMin;
        nm = GetComponent<NavMeshAgent>();
        isAlert = false;
    }

    private void Update()
    {
        if (isAlert)
        {
            alertObj.SetActive(true);
        }
        else
        {
            alertObj.SetActive(false);
        }
        
        // The flag written here comes from the previous frame's velocity check below, so the
        // animation lags one frame behind.
        eAnim.SetBool("w", isWalking);
        
        if (nm.velocity.sqrMagnitude != 0)
        {
            isWalking = true;

            // sTime climbs while moving and playFootSound resets it. With mxStep at 0.4, a step
            // fires about every 0.4 seconds of walking, and the timer keeps its value while
            // standing still.
            if (sTime < mxStep)
            {
                sTime += Time.deltaTime;
            }

            if (sTime >= mxStep)
            {
                playFootSound();
            }
        }
        else
        {
            isWalking = false;
        }
    }
    
    private void LateUpdate()
    {
        if (isAlert)
        {
            sc.radius = radMax;
            nm.SetDestination(PlayerS.pVector);

            // One attack runs at a time while in range.
            if (!isAttacking && Vector3.Distance(transform.position, PlayerS.pVector) < attackRad)
            {
                isAttacking = true;
                StartCoroutine(gAttack());
            }
        }
        else if(!isAlert)
        {
            sc.radius = radMin;
        }
    }
    IEnumerator gAttack()
    {
        if (!isDead)
        {
            eAnim.SetTrigger("a");
            aud.clip = swing;
            aud.Play();

            // Damage lands 0.25 seconds after the swing starts, whether or not the player is still
            // in range.
            yield return new WaitForSeconds(0.25f);
        
            PlayerH.instance.PDMG(dmgINT);
            
            if (returnPoint != null)
            {
                transform.position = returnPoint.position;
            }
        
            Debug.Log("Attack Routine Has Finished");
        }
        // Cleared even when dead, so the flag never stays set after the routine ends.
        isAttacking = false;
    }
    
    void playFootSound()
    {
        sTime = 0f;
    }
    
    private void OnEnable()
    {
        // An attack cut off by disabling the object doesn't block the next one.
        isAttacking = false;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isAlert = true;
        }
    }
    /// <summary>
    /// The player leaving clears the alert.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isAlert = false;
        }
    }
    private void OnCollisionEnter(Collision other)
    {
    }

    public void alertToPlayerPresence()
    {
        if (notAlert) { return; }
        
        isAlert = true;
    }
}
