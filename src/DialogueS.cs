/*
 * Runs a 3D dialog with camera and actor staging. StartDialog opens the box and places the camera,
 * and Update then handles input to skip typing, step back or end the dialog. Each Advance moves
 * index to the next line, starts the Type coroutine and sets the speaker sprite from dialogTex. It
 * also gives every present actor its animation, position and head target for that line and snaps
 * the camera to that line's point. NextEvent, reached through SPC or index hitting endIndex,
 * resets index to 0 and stops the dialog on the EventStarter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueS : MonoBehaviour
{

    public int index;

    public bool hasActors;
    [Header("Actors")]
    public Actor[] actors = new Actor[6];

    private bool isTalking;


    private int endIndex;

    private bool advance;

    private int maxIndex;

    private bool boxFinish;
    [Header("UI")]
    public string[] dialog;

    public int[] characterIndex;

    public Sprite[] dialogTex;

    public Text text;
    public Transform dObj;

    private Image dialogIMG;

    public Transform confirmDObj;

    private Animator dAnim;

    private float delayA;

    public float delay;

    private float initialDelayA;

    public float initialDelay;

    public Transform NextStoryObj;

    private EventStarter curr;

    [Header("Camera")]
    public GameObject oldCam;

    public Transform camera;

    public Transform[] vectorPoints;

    [Header("Audio Banks")]
    public AudioClip finishClip;
    public AudioClip click;

    private AudioSource uiAudio;

    private int soundInt;
    public int soundIntPrime;
    [Header("Actor Audio")]
    public bool playTypeSound; 
    public int[] bankInt;
    public AudioClip actorAudio;
    
    [Header("Typing Jank")]
    public float typingSpeed;
    public Transform[] actor1p;
    public Transform[] actor2p;
    public Transform[] actor3p;
    public Transform[] actor4p;
    public Transform[] actor5p;
    public Transform[] actor6p;
    public Transform[] actor1h;
    public Transform[] actor2h;
    public Transform[] actor3h;
    public Transform[] actor4h;
    public Transform[] actor5h;
    public Transform[] actor6h;
    /// <summary>
    /// With the p and h arrays, each needs an entry for every line index reached while its actor
    /// slot is filled.
    /// </summary>
    public int[] actor1a;
    public int[] actor2a;
    public int[] actor3a;
    public int[] actor4a;
    public int[] actor5a;
    public int[] actor6a;

    void Awake() {
        curr = GetComponent<EventStarter>();
        if (typingSpeed == 0) typingSpeed = 0.01f;
        if (delay == 0) delay = 0.08f;
        uiAudio = GetComponent<AudioSource>();
        boxFinish = false;
        soundInt = soundIntPrime;
        index = 0;
        endIndex = dialog.Length;
        initialDelayA = initialDelay;
        dAnim = dObj.GetComponent<Animator>();
        dialogIMG = dObj.GetChild(0).GetComponent<Image>();
        maxIndex = index;
    }
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        // SPC ends the whole dialog at once from any line past the lead-in.
        if (Input.GetButtonDown("SPC") && index != endIndex && index > 0)
        {
            NextEvent();
            return;
        }

        // Ends the dialog once index passes the last line; the return skips this frame's remaining
        // checks.
        if (index == endIndex)
        {
            NextEvent();
            return;
        }

        if (isTalking)
        {
            if (Input.GetButtonDown("RMB") && index > 1)
            {
                Backward();
            }

            dObj.gameObject.SetActive(true); 

            // gets us our advance signal (so the text doesn't get cut off jarringly)
            if (!advance) advance = (Input.GetButtonDown("LMB"));

            if (text.text == dialog[index])
            {
                textFinished();
            }

            if (delayA > 0)
            {
                delayA -= Time.deltaTime;
            }

            if (initialDelayA > 0)
            {
                initialDelayA -= Time.deltaTime;
            }

            // soundInt falls once per typed character, so with soundIntPrime 4 the actor sound
            // plays about every fourth character.
            if (soundInt <= 0)
            {
                PlayTypingAudio();
            }

            confirmDObj.gameObject.SetActive(boxFinish);

        }

        // An LMB press during typing only completes the line and clears advance; moving on takes a
        // second press after delay.
        if (text.text != dialog[index] && advance)
        {
            advance = false;
            text.text = dialog[index];
            delayA = delay;
        }

        // The lead-in at index 0 is left automatically once initialDelay has run down while
        // talking.
        if (initialDelayA <= 0 && index == 0)
        {
            Advance();
        }

        if (text.text == dialog[index] && delayA <= 0 && advance)
        {
            // Stops short of the last line, so clicks never move past it; the dialog then ends
            // through SPC.
            if (index > 0 && index < endIndex - 1)
            {
                Advance();
            }
        }
    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// Shows the previous line whole without typing and restores its sprite; camera and actors stay
    /// put.
    /// </summary>
    void Backward()
    {
        index--;
        delayA = delay;
        text.text = dialog[index];
        if (dialogIMG.sprite != dialogTex[characterIndex[index]])
            {
                dialogIMG.sprite = dialogTex[characterIndex[index]];
            }
    }

    /// <summary>
    /// Resetting index to 0 makes a later StartDialog begin again from the lead-in.
    /// </summary>
    void NextEvent()
    {
        dialogAnimCont.enable = false;
        text.text = "";
        if (index != 0)
        {
            index = 0;
        }
        curr.StopDialog();
    }

    void Advance() 
    {
        if (index != endIndex - 1 && index > 0)
        {
            EventTracker.aud.clip = click;
            EventTracker.aud.Play();
            
        }
        index++;
        delayA = delay;
        text.text = "";

    dialogAnimCont.Trigger();
    StartCoroutine(Type());
    advance = false;
    boxFinish = false;
    if (dialogIMG.sprite != dialogTex[characterIndex[index]])
    {
        dialogIMG.sprite = dialogTex[characterIndex[index]];
    }

        if (hasActors)
        {


            
            if (actors[0] != null)
            {
                actors[0].SetNextObj(actor1a[index], actor1p[index], actor1h[index]);
            }

            if (actors[1] != null)
            {
                actors[1].SetNextObj(actor2a[index], actor2p[index], actor2h[index]);
            }

            if (actors[2] != null)
            {
                actors[2].SetNextObj(actor3a[index], actor3p[index], actor3h[index]);
            }

            if (actors[3] != null)
            {
                actors[3].SetNextObj(actor4a[index], actor4p[index], actor4h[index]);
            }

            if (actors[4] != null)
            {
                actors[4].SetNextObj(actor5a[index], actor5p[index], actor5h[index]);
            }

            if (actors[5] != null)
            {
                actors[5].SetNextObj(actor6a[index], actor6p[index], actor6h[index]);
            }


        }

        updateCamNav();
    }

    void PlayTypingAudio()
    {
        soundInt = soundIntPrime;
        if (playTypeSound)
        {
            uiAudio.clip = actorAudio;
            uiAudio.Play();
        }
    }


    /// <summary>
    /// Snaps the camera to vectorPoints[index], using the point's localRotation as the camera
    /// rotation; vectorPoints needs an entry per line index.
    /// </summary>
    void updateCamNav() {

        // We dont want to break, so return 
        if (camera.position == vectorPoints[index].position)
        {
            return;
        }

        camera.position = vectorPoints[index].position;
        camera.rotation = vectorPoints[index].localRotation;
    }

    void textFinished()
    {
        if (index != 0)
        {
            boxFinish = true;
        }
    }

    /// <summary>
    /// Adds one character every typingSpeed seconds while talking; once text already matches the
    /// line, e.g. after a skip, the rest are dropped.
    /// </summary>
    IEnumerator Type()
    {
        foreach (char f in dialog[index].ToCharArray())
        {
            if (text.text != dialog[index] && isTalking)
        {
            text.text += f.ToString();
            soundInt--;
            yield return new WaitForSeconds(typingSpeed);
        }
        }
    }

    /// <summary>
    /// Opens the box at the current index, normally 0. It shows that speaker's sprite, moves the
    /// camera to that line's point and turns off oldCam when one is set.
    /// </summary>
    public void StartDialog() {
        text.text = "";

        if (dialogIMG.sprite != dialogTex[characterIndex[index]])
        {
            dialogIMG.sprite = dialogTex[characterIndex[index]];
        }

        updateCamNav();
        dialogAnimCont.enable = true;
        isTalking = true;
        if (oldCam != null)
        {
            oldCam.SetActive(false);
        }
    }
    
}
