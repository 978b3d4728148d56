/*
 * Runs an action as soon as a Player-tagged collider enters, with no button press. TRANS resumes a
 * paused game, optionally destroys this object, then acts by ct: start an event or a dialog, move
 * the player, change outfit, load a scene or fire an animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class trigger_transition : MonoBehaviour
{

    public int transitionMode;
    public enum connectType { dialog, transitionEvent, transitionLocation, transitionOutfit, transitionScene, playAnim,endLevel,normalEvent };
    public connectType ct;
    public bool isIn;
    public GameObject connectTarget;
    public GameObject connectUI;
    public Animator anim;
    public string nextSceneID;
    public int newOutfitID;
    public EventStarter newEventStarterID;
    public Transform newLocID;
    public EventStarter owDialog;
    public bool hasAud;
    public bool hurtsPlayer;
    public bool destroysOnTrigger;
    public AudioClip audP;
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {

            TRANS();
        }

    }

    public void TRANS()
    {
        if (metaCont.isPaused)
        {
            metaCont.META.Play();
        }
        if(destroysOnTrigger)
        {
            // Destroy takes effect at the end of the frame, so the switch below still runs.
            Destroy(this.gameObject);
        }
        switch (ct)
        {
            case connectType.normalEvent:
                newEventStarterID.StartNextEvent();
                break;

            case connectType.dialog:
                // Unlike ow_connect, this sets inEvent without disabling the player's Rigidbody.
                PlayerS.inEvent = true;
                owDialog.StartNextEvent();
                break;
            case connectType.transitionEvent:
                transition.instance.sTransEvent(newEventStarterID);
                if (destroysOnTrigger)
                {
                    Destroy(this.gameObject);
                }
                break;

            case connectType.transitionLocation:
                transition.instance.sTransPosition(newLocID);
                // Mode 1 advances the clock one hour and plays the hurt sting unless the hour is
                // already 20; mode 2 plays the sting and deals 1 damage; other modes add nothing.
                switch(transitionMode)
                {
                    case 1:
                        // This break leaves only the inner switch. At 19:40 the added hour gives
                        // 20:40, which the clock's next Update pins to 20:00.
                        if(ow_clock.hours == 20)
                        {
                            break;
                        }
                        ow_clock.instance.addTime(1, 0);
                        soundManager.instance.playHurtSting();
                        break;
                    case 2:
                        soundManager.instance.playHurtSting();
                        PlayerH.instance.PDMG(1);
                        break;
                }
                break;
            case connectType.transitionOutfit:
                transition.instance.sTransOutfit(newOutfitID);
                break;
            case connectType.transitionScene:
                transition.instance.sTransNXSCN(nextSceneID);
                break;
            case connectType.playAnim:
                anim.SetTrigger("p");
                break;
        }
    }
}
