/*
 * Makes an interaction zone: while no event runs, entering shows the connectUI prompt and exiting
 * hides it, and an LMB press inside calls CONNECT. CONNECT resumes a paused game, optionally plays
 * a sound, closes the player's look mode and hides the prompt, then acts by ct: start a dialog,
 * run an event with or without a transition, move the player, change outfit, load a scene or fire
 * an animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ow_connect : MonoBehaviour
{
    public bool isOverworld;
    public enum connectType { dialog, transitionEvent, transitionLocation, transitionOutfit, transitionScene, playAnim };
    public connectType ct;
    public bool isIn;
    public bool noTransition;
    public GameObject connectTarget;
    public GameObject connectUI;
    public Animator anim;
    public string nextSceneID;
    public int newOutfitID;
    public EventStarter newEventStarterID;
    public Transform newLocID;
    public EventStarter owDialog;
    public bool playsSound;
    public AudioClip aud;
    AudioSource audS;
    void Start()
    {

        if (connectUI == null)
        {
            connectUI = GameObject.Find("tiConnect");
        }
        // Replaces any anim set in the Inspector with the prompt's Animator, so the d and p
        // triggers below go to connectUI.
        anim = connectUI.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isIn)
        {
            if (Input.GetButtonDown("LMB"))
            {
                if (!PlayerS.inEvent)
                {
                    CONNECT();
                }
            }
        }

    }

    /// <summary>
    /// No tag check: any collider entering sets isIn, as long as no event is running.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!PlayerS.inEvent)
        {
            isIn = true;
            connectUI.SetActive(true);
        }
    }

    void OnTriggerExit()
    {
        if (!PlayerS.inEvent)
        {
            isIn = false;
            connectUI.SetActive(false);
        }
    }

    public void CONNECT()
    {
        if (metaCont.isPaused)
        {
            metaCont.META.Play();
        }
        if (playsSound)
        {
            soundManager.instance.playCustomSound(aud);
        }
        if (PlayerS.isLooking)
        {
            PlayerS.instance.Open();
        }
        connectUI.SetActive(false);
        // Cleared here, so the player must enter the zone again before Update can call CONNECT
        // once more.
        isIn = false;
        switch (ct)
        {
            case connectType.dialog:
                // Physics is disabled and inEvent set before the event starts, which also blocks
                // this zone's input and trigger handling.
                PlayerS.instance.disableRB();
                PlayerS.inEvent = true;
                owDialog.StartNextEvent();
                break;
            case connectType.transitionEvent:
                if (noTransition)
                {
                    newEventStarterID.StartNextEvent();
                }
                else
                {

                    transition.instance.sTransEvent(newEventStarterID);
                    if (anim != null)
                    {
                        anim.SetTrigger("d");
                    }
                }
                break;

            case connectType.transitionLocation:
                transition.instance.sTransPosition(newLocID);
                break;
            case connectType.transitionOutfit:
                transition.instance.sTransOutfit(newOutfitID);
                break;
            case connectType.transitionScene:
                PlayerS.instance.disableRB();
                PlayerS.inEvent = true;
                if (isOverworld)
                {
                    // Only overworld zones snapshot the clock, so the next ow_clock Start resumes
                    // this time.
                    ow_clock.storeTime();
                }
                transition.instance.sTransNXSCN(nextSceneID);
                break;
            case connectType.playAnim:
                anim.SetTrigger("p");
                break;
        }
    }

}
