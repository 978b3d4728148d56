using UnityEngine;

/// <summary>
/// Rocket enemy driven by a small state machine. It aims at the player inside range and fires
/// straight or homing rockets from rFirePoint.
/// </summary>
public class rocketAI : MonoBehaviour
{
    public bool isHoming;
    private int animIndex;
    public enum rStates{idle, aiming, firing}
    public rStates r;
    public float rocketFireDelay, backToIdle, range;
    private AudioSource ad;
    public AudioClip warn, fireS;
    private float delay, btiDelay;
    public Transform rFirePoint, model;
    public GameObject rocket, hRocket;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        if(model != null)
           anim = model.GetComponent<Animator>();
        ad = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

        // Any frame inside range forces the aiming state, except while firing, which goes back to
        // aiming by itself after backToIdle.
        if(r != rStates.firing && Vector3.Distance(transform.position, PlayerS.pVector) < range)
        {
            r = rStates.aiming;
        }

        //basic distance checker used to enable it to fire to rockets.

        //enemy rotates to where they are aiming

        //fire delay is basic wind up before an enemy fires the rockets.

        anim.SetInteger("a", animIndex);


        // animIndex chosen here is sent to the animator on the next frame, because SetInteger
        // above runs before the switch.
        switch(r)
        {
            case(rStates.idle):
            animIndex = 0;
            break;

            case(rStates.aiming):
            transform.LookAt(PlayerS.pVector);
            animIndex = 1;
            
            // Wind-up: delay only grows while aiming, and stops growing once it reaches
            // rocketFireDelay.
            if(delay < rocketFireDelay)
            {
                delay += Time.deltaTime;
            }

            if(delay >= rocketFireDelay)
            {
                fire();
            }
            break;

            case(rStates.firing):
            animIndex = 2;
            // After firing, this waits backToIdle seconds and then returns to aiming. btiDelay is
            // not reset here.
            if(btiDelay < backToIdle)
            {
                btiDelay += Time.deltaTime;
            }

            if(btiDelay >= backToIdle)
            {
                r = rStates.aiming;
            }
            break;

            default:
            break;
        }
    }

    /// <summary>
    /// isHoming picks the prefab. Both spawn at rFirePoint's position and rotation.
    /// </summary>
    private void fire()
    {

        if(!isHoming){
        Instantiate(rocket, rFirePoint.position, rFirePoint.rotation);
        }else{
        Instantiate(hRocket, rFirePoint.position, rFirePoint.rotation);
        }
        delay = 0;
        btiDelay = 0;
        r = rStates.firing;
    }
}
