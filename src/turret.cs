using UnityEngine;

/// <summary>
/// Turret that warns once when the player first comes in range. It then fires one rocket every
/// rocketFireDelay seconds while the player stays in range.
/// </summary>
public class turret : MonoBehaviour
{
    public bool isHoming; 
    public bool isAiming, hasCommed;
    private int animIndex;
    public float rocketFireDelay, range;
    private AudioSource ad;
    public AudioClip warn, fireS;
    private float delay;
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

        if(Vector3.Distance(transform.position, PlayerS.pVector) < range)
        {
            isAiming = true;

            // hasCommed is never cleared, so the warning clip plays only on the first approach.
            if(!hasCommed)
            {
                comm();
            }
        }else{
            isAiming = false;
            // Leaving range throws away any partial wind-up, so coming back always waits the full
            // delay.
            if(delay > 0)
            {
                delay = 0;
            }
        }

        //basic distance checker used to enable it to fire to rockets.

        //enemy rotates to where they are aiming

        //fire delay is basic wind up before an enemy fires the rockets.

        if(anim != null)
            anim.SetBool("a", isAiming);


        if(isAiming)
        {
            transform.LookAt(PlayerS.pVector);

            if(delay < rocketFireDelay)
            {
                delay += Time.deltaTime;
            }

            if(delay >= rocketFireDelay)
            {
                fire();
            }
        }
    }

    private void comm()
    {
        ad.clip = warn;
        ad.Play();
        hasCommed = true;
    }

    /// <summary>
    /// Plays the fire clip, triggers the "f" animation and spawns the chosen rocket prefab.
    /// </summary>
    private void fire()
    {
        ad.clip = fireS;
        ad.Play();

        if(anim != null)
            anim.SetTrigger("f");

        if(!isHoming){
        Instantiate(rocket, rFirePoint.position, rFirePoint.rotation);
        }else{
        Instantiate(hRocket, rFirePoint.position, rFirePoint.rotation);
        }
        
        // Resetting here makes the next shot wait another full rocketFireDelay. For example, a
        // delay of 2 gives one rocket every 2 seconds.
        delay = 0;
    }
}
