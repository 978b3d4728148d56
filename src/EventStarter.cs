/*
 * Drives one step of a scripted event chain, where each step is a GameObject carrying this
 * component and the matching step behaviour. Unless customNextEvent is set, Awake reads the
 * object's name as eventNo and looks up the object named eventNo + 1 as nextEvent. StartNextEvent
 * publishes the ids, dispatches on eventType to the sibling behaviour and applies the optional
 * camera, music, sound and object toggles. Each step behaviour later calls one of the Stop or end
 * methods here, which either start nextEvent or, for a final in-game step, give control back to
 * the player. The step marked isFirst starts the chain from Start.
 */
using UnityEngine;

public class EventStarter : MonoBehaviour
{
    string name;
    public int eventNo;

    public bool inGameEvent;
    public bool customNextEvent;
    public bool isFirst;
    public bool isStory;
    public bool endScene;
    public bool enablesGO;
    public bool swapsCamera;
    public bool swapsMusic;
    public bool playsSound;
    public bool isFinal;
    bool finEvent;
    public bool destroysOnEnd;
    public bool playerCantLook;

    public Animator anim;
    public enum eventTypes
    {
        anim, wait, dialog, cut, final, dialog2D, dialogOW, transitionLoc, transitionImage, transitionScene, prompt, fastTransitionScene, fadeOut, fadeIn
    }
    public eventTypes eventType;

    public GameObject[] player;
    public GameObject goToEnable;
    public GameObject camera;
    public GameObject lookingCam;
    public Camera cam;
    public EventStarter nextEvent;
    public EventStarter prevE;

    public AudioClip newMusic;
    AudioSource ms;
    public AudioClip soundEffect;
    public string newSceneID;
    public Transform music;
    public Transform newLocID;
    public Sprite newImgID;

    public string[] eventOrder;

    /// <summary>
    /// Sibling step behaviours found in Awake; any that are not present stay null.
    /// </summary>
    AnimEvent ae;
    WaitNextEvent wne;
    DialogueS ds;
    Dialog2D d2d;
    DialogOW ow;
    CutEvent cut;
    prompEVNT pe;

    public AudioListener al;
    public AudioListener alMain;

    int i;

    private void Awake()
    {
        ae = GetComponent<AnimEvent>();
        wne = GetComponent<WaitNextEvent>();
        ds = GetComponent<DialogueS>();
        d2d = GetComponent<Dialog2D>();
        cut = GetComponent<CutEvent>();
        pe = GetComponent<prompEVNT>();
        ow = GetComponent<DialogOW>();

        // Step names must be integers: object "3" gets eventNo 3 and nextEvent is the object named
        // "4". A name that fails to parse leaves eventNo at 0, so object "1" is searched.
        if (!customNextEvent)
        {
            name = this.gameObject.name;
            int.TryParse(name, out eventNo);
            i = eventNo + 1;
            // Scene transitions and steps marked isFinal have no successor to look up.
            if (!(eventType == eventTypes.fastTransitionScene || eventType == eventTypes.transitionScene))
            {
                if (!isFinal)
                {
                    // GameObject.Find only sees active objects, so the next step must be active
                    // when this Awake runs.
                    nextEvent = GameObject.Find(i.ToString()).GetComponent<EventStarter>();
                }
            }
        }
        if(swapsCamera && inGameEvent)
        {
            // The camera field is replaced by the scene object named "CRigS" for in-game events,
            // found before any step's Start can hide it.
            camera = GameObject.Find("CRigS");
        }
    }

    private void Start()
    {
        // The chain starts in Start, after the Awake of every step in the scene has set nextEvent.
        if (isFirst)
        {
            StartNextEvent();
        }
    }

    private void Update()
    {

    }

    public void StartNextEvent()
    {
        // While the player is looking, a step marked playerCantLook does not start, and nothing
        // here retries it.
        if(playerCantLook && PlayerS.isLooking)
        {
            return;
        }
        // The ids are published before dispatch. eventOrder needs at least three slots, because
        // the next id string is written to index 2.
        EventTracker.currentEvent = eventNo;
        EventTracker.setIDs(nextEvent);
        eventOrder[2] = EventTracker.nex;
        // fadeOut and fadeIn have no case, so those steps only get the side effects below.
        switch (eventType)
        {
            case eventTypes.dialog2D:
                d2d.StartDialog();
                d2d.enabled = true;
                break;
            case eventTypes.dialog:
                ds.enabled = true;
                ds.StartDialog();             
                break;
            case eventTypes.dialogOW:
                ow.enabled = true;
                ow.StartDialog();
                break;
            case eventTypes.anim:
                ae.enabled = true;
                ae.StartANIM();              
                break;
            case eventTypes.wait:
                wne.enabled = true;
                wne.StartWait();
                break;
            case eventTypes.cut:
                cut.StartCut();
                break;
            case eventTypes.final:
                FinalEvent(isStory);
                break;
            case eventTypes.transitionLoc:
                transition.instance.sTransPosition(newLocID);
                break;
            case eventTypes.transitionImage:
                transition.instance.sTransIMG(newImgID, nextEvent);
                break;
            case eventTypes.transitionScene:
                transition.instance.sLongTransitionNextScene(newSceneID);
                break;
            case eventTypes.prompt:
                pe.startPrompt();
                break;
            case eventTypes.fastTransitionScene:
                transition.instance.sTransNXSCN(newSceneID);
                break;
        }
        // The step's own camera and listener take over. The normal rig is hidden, or, if the
        // player is looking, the looking camera is hidden and Open is called.
        if(swapsCamera && inGameEvent)
        {
            PlayerS.instance.disableRB();
            cam.enabled = true;
            al.enabled = true;
            if(!PlayerS.isLooking)
            {
                camera.SetActive(false);
            }
            else
            {
                lookingCam.SetActive(false);
                PlayerS.instance.Open();
            }
        }
        if(swapsMusic)
        {
            musicManager.instance.startSwap(newMusic);
        }
        if(playsSound)
        {
            soundManager.instance.playCustomSound(soundEffect);
        }
        // Toggles goToEnable: an object active in the hierarchy is deactivated, an inactive one is
        // activated.
        if(enablesGO)
        {
            if (goToEnable.activeInHierarchy)
            {
                goToEnable.SetActive(false);
            }
            else if (!goToEnable.activeInHierarchy)
            {
                goToEnable.SetActive(true);
            }
            
        }
        if(inGameEvent)
        {
            // In-game steps mark the player as busy; the final-step branches below clear the flag
            // again.
            PlayerS.inEvent = true; 
        }
        if(anim != null)
        {
            // The optional Animator receives trigger "a" each time this step starts.
            anim.SetTrigger("a");
        }
    }

    public void StopDialog()
    {
        // A step whose nextEvent is itself ends the chain here instead of restarting.
        if(nextEvent != this)
        {
            nextEvent.StartNextEvent();
        }       
        ds.enabled = false;
    }

    public void StopDialog2D()
    {
        nextEvent.StartNextEvent();
        d2d.enabled = false;
    }

    public void StopDialogOW()
    {
        // Gives the view back to the normal camera rig and switches off this step's camera and
        // optional listener.
        if(swapsCamera)
        {
            camera.SetActive(true);
            cam.enabled = false;
            if(al != null)
            {
                al.enabled = false;
            }
        }
        // Only a final in-game step releases the player here; chaining to the next dialogue step
        // is started by DialogOW.NextEvent.
        if(isFinal && inGameEvent)
        {
            PlayerS.instance.enableRB();
            PlayerS.inEvent = false;
            ow.enabled = false;
            if (destroysOnEnd)
            {
                // The step object is removed, so this step cannot be started again.
                Destroy(this.gameObject);
            }
        }
        
    }

    public void StopWait()
    {
        // A final in-game wait releases the player and restores the camera; any other wait starts
        // nextEvent and disables the wait behaviour.
        if (isFinal && inGameEvent)
        {
            PlayerS.instance.enableRB();
            PlayerS.inEvent = false;
            if (swapsCamera)
            {
                camera.SetActive(true);
                cam.enabled = false;
                if (al != null)
                {
                    al.enabled = false;
                }
            }
            if (destroysOnEnd)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            if (nextEvent != this)
            {
                nextEvent.StartNextEvent();
            }
            wne.enabled = false;
        }        
    }

    public void endAnim()
    {
        // Unlike StopWait, this final branch also clears isLooking and reactivates the looking
        // camera, and it disables cam even when swapsCamera is off.
        if (isFinal && inGameEvent)
        {
            PlayerS.inEvent = false;
            if (swapsCamera)
            {
                camera.SetActive(true);
                PlayerS.isLooking = false;
                lookingCam.SetActive(true);
                if (al != null)
                {
                    al.enabled = false;
                }
            }
            cam.enabled = false;
            if(destroysOnEnd)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            if (nextEvent != this)
            {
                nextEvent.StartNextEvent();
            }
            ae.enabled = false;
        }
    }

    /// <summary>
    /// prompEVNT calls this right after a non-retry prompt opens, so the next step starts while the
    /// prompt is still showing.
    /// </summary>
    public void endPrompt()
    {
        if (nextEvent != this)
        {
            nextEvent.StartNextEvent();
        }
        pe.enabled = false;
    }

    /// <summary>
    /// Story finales activate the first player object and the combat UI; other finales run the
    /// animation behaviour.
    /// </summary>
    public void FinalEvent(bool story)
    {
        if(story)
        {
            player[0].SetActive(true);
            metaCont.META.combatUI.SetActive(true);
        }
        else
        {
            ae.enabled = true;
            ae.StartANIM();
        }
    }
}
