/*
 * Runs a 2D dialog box. Awake caches components and fills defaults, Start swaps in the Japanese
 * lines when EventTracker.langNo is 1, and Update reads input each frame to skip typing, advance,
 * step back or end the dialog. Advance moves index on, starts the Type coroutine that reveals the
 * line character by character and sets the speaker's bar sprite. On the last line Advance calls
 * NextEvent, which hands control back to the EventStarter. Index 0 is a lead-in slot that is left
 * automatically after initialDelay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialog2D : MonoBehaviour
{
    public int index;

    private bool isTalking;


    private int endIndex;

    private bool advance;

    private int maxIndex;

    private bool boxFinish;
    [Header("UI")]
    public string[] dialog;
    public string[] dialogJP;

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

    public bool extendsPrevDLog;

    void Awake() {
        curr = GetComponent<EventStarter>();
        // Zero means unset, so 0.01 s per character and 0.08 s between lines are used instead.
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

        if (EventTracker.langNo == 1)
        {
            for (int i = 0; i < dialog.Length; i++)
            {
                dialog[i] = dialogJP[i];
            }
        }
        
    }
    // Update is called once per frame
    void Update()
    {

        // Leaves the lead-in slot once initialDelayA is spent; the countdown itself only runs
        // while isTalking, further down.
        if (initialDelayA <= 0 && index == 0)
        {
            Advance(); 
        }

        if (!metaCont2D.instance.paused)
        {
                if (Input.GetButtonDown("SPC") && index != endIndex && index > 0)
            {
                // A press while the line is still typing shows it whole; a press on a complete
                // line moves on.
                if (text.text != dialog[index])
                {
                    advance = false;
                    text.text = dialog[index];
                    delayA = delay;
                }
                else Advance();
            }

            if (Input.GetButtonDown("ENTR") && index != endIndex && index > 0)
            {
                NextEvent();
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

                // Type lowers soundInt once per character, so the actor sound plays about every
                // soundIntPrime characters, e.g. with 3 after the third, sixth and ninth.
                if (soundInt <= 0)
                {
                    PlayTypingAudio();
                }

                if (initialDelayA <= 0 && index == 0)
                {
                    Advance();
                }

                confirmDObj.gameObject.SetActive(boxFinish);

            }

            // An LMB press during typing only completes the line and clears advance, so a second
            // press is needed to move on.
            if (text.text != dialog[index] && advance)
            {
                advance = false;
                text.text = dialog[index];
                delayA = delay;
            }



            if (text.text == dialog[index] && delayA <= 0 && advance)
            {
                // index < endIndex lets a click on the last line reach Advance, which then calls
                // NextEvent.
                if (index > 0 && index < endIndex)
                {
                    Advance();
                }
            }
            
        }
    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// Shows the previous line whole, without typing, and restores its speaker sprite.
    /// </summary>
    void Backward()
    {
        index--;
        delayA = delay;
        text.text = dialog[index];
        if (dialogIMG.sprite != dbarSpriteData.instance.dbarSprites[characterIndex[index]])
            {
                dialogIMG.sprite = dbarSpriteData.instance.dbarSprites[characterIndex[index]];
            }
    }

    /// <summary>
    /// Hides the box through the shared dialogAnimCont flag and lets the EventStarter stop this
    /// dialog; index is left unchanged.
    /// </summary>
    void NextEvent()
    {
        text.text = "";
        dialogAnimCont.enable = false;
        curr.StopDialog2D();
    }

    void Advance() 
    {
        text.text = "";
        if (metaCont2D.instance.paused || metaCont.isPaused) return;
        if (index == endIndex - 1)
        {
            NextEvent();
        }
        else
        {
            // The click plays on normal line changes but not when leaving the lead-in, unless
            // extendsPrevDLog is set.
            if (index != endIndex - 1 && index > 0)
            {
                EventTracker.aud.clip = click;
                EventTracker.aud.Play();
                
            }
            if ( extendsPrevDLog && index == 0)
            {
                EventTracker.aud.clip = click;
                EventTracker.aud.Play();
            }
            index++;
            delayA = delay;

            dialogAnimCont.Trigger();
            StartCoroutine(Type());
            advance = false;
            boxFinish = false;
            // characterIndex maps each line to a slot in dbarSpriteData.dbarSprites, so it needs
            // an entry per line.
            if (dialogIMG.sprite != dbarSpriteData.instance.dbarSprites[characterIndex[index]])
            {
                dialogIMG.sprite = dbarSpriteData.instance.dbarSprites[characterIndex[index]];
            }
        }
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

    void textFinished()
    {
        if (index != 0)
        {
            boxFinish = true;
        }
    }

    /// <summary>
    /// Adds one character every typingSpeed seconds; once text already matches the line, e.g. after
    /// a skip, the rest are dropped without waiting.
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
    /// Opens the box at the current index, clears the text and shows the speaker sprite; the
    /// lead-in then waits out initialDelay before the first Advance.
    /// </summary>
    public void StartDialog() {
        isTalking = true;
        text.text = "";

        if (dialogIMG.sprite != dbarSpriteData.instance.dbarSprites[characterIndex[index]])
        {
            dialogIMG.sprite = dbarSpriteData.instance.dbarSprites[characterIndex[index]];
        }
        dialogAnimCont.enable = true;
    }
    
}
