/*
 * Drives an enemy that chases the player on a NavMesh. Entering its trigger plays a start
 * animation, and after alertDelay seconds the agent heads for TaltevioPlayer.jVector each
 * LateUpdate until the player leaves the trigger. On body contact, a grounded player takes damage
 * and bounces, while an airborne player defeats the enemy, which disables its agent and collider,
 * and still bounces.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class chaseAI : MonoBehaviour
{

    NavMeshAgent nm;
    public float alertDelay = .25f;
    public bool isAlert;
    Transform enemyMesh;
    Animator meshAnim;
    Collider col;
    // Start is called before the first frame update
    void Start()
    {
        col = GetComponent<Collider>();
        // Assumes the animated mesh is the first child; Start throws if there is no child.
        enemyMesh = transform.GetChild(0);
        meshAnim = enemyMesh.GetComponent<Animator>();
        nm = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        meshAnim.SetBool("w", isAlert);
    }


    void LateUpdate()
    {
        if (isAlert)
        {
            nm.SetDestination(TaltevioPlayer.jVector);
        }
    }
    public void sCoroutine()
    {
        StartCoroutine(alertStart());
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            sCoroutine();
        }
    }

    void OnTriggerExit()
    {
        isAlert = false;
        // Setting the destination to the current position stops the agent where it stands.
        nm.SetDestination(transform.position);
    }
    void OnCollisionEnter(Collision player)
    {
        TaltevioPlayer jplayer = player.gameObject.GetComponent<TaltevioPlayer>();

        if (jplayer != null)
        {
            if (jplayer.isGrounded)
            {
                jplayer.TakeDMG();
                jplayer.bounce();
            }
            else
            {
                meshAnim.SetTrigger("d");
                nm.enabled = false;
                // With the collider off, a defeated enemy gets no more contacts or trigger events
                // and cannot hurt the player again.
                col.enabled = false;
                jplayer.bounce();
            }

        }
    }
    public IEnumerator alertStart()
    {
        meshAnim.SetTrigger("s");
        yield return new WaitForSeconds(alertDelay);
        isAlert = true;

    }
}
