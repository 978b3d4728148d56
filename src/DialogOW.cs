/*
 * Runs one in-world dialogue step. StartDialog shows the current line and speaker portrait and
 * turns on the dialogue bar. While isTalking, each Update turns the optional charLooker toward the
 * player and reads input. An LMB click advances one line once the delay cooldown has run out, and
 * a click on the last line hands off to NextEvent; ESC, and SPC while index is in range, end the
 * dialogue at once. NextEvent calls the sibling EventStarter's StopDialogOW and then either starts
 * the chained step or gives control back to the player. dialog and characterIndex are read in
 * parallel, so characterIndex needs an entry for every line.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogOW : MonoBehaviour
{
    public int index;

    public bool isTalking;
    public bool hasNextEvent;
    public bool changesCamera;

    private int endIndex;
    private bool advance;

    [Header("UI")]
    public string[] dialog;

    public int[] characterIndex;

    public Sprite[] dialogTex;
    public Text text;
    public Transform dObj;
    private Image dialogIMG;
    private Animator dAnim;

    private float delayA;
    public float delay;

    public Transform NextStoryObj;
    private EventStarter curr;

    public Vector3 lick;
    public Vector3 newAngles;

    public Transform charLooker;
    public Transform player;
    public Quaternion newRot;
    public Quaternion altRot;

    public float rotSpeed = 400;

    [Header("Audio Banks")]
    public AudioClip finishClip;
    public AudioClip click;
    private AudioSource uiAudio;
    private int soundInt;
    public int soundIntPrime;

    [Header("Typing Jank")]
    public float typingSpeed;

    private void Awake()
    {
        curr = GetComponent<EventStarter>();
        // A zero delay from the Inspector falls back to 0.08 seconds between accepted clicks.
        if(delay == 0)
        {
            delay = .08f;
        }
        // rotSpeed is forced to 400 degrees per second, whatever the Inspector holds.
        if(rotSpeed != 400)
        {
            rotSpeed = 400;
        }
        uiAudio = GetComponent<AudioSource>();
        soundInt = soundIntPrime;
        index = 0;
        // endIndex is fixed here, so the dialog array must be filled before Awake and not resized
        // later.
        endIndex = dialog.Length;
        // The portrait Image must be the first child of dObj.
        dialogIMG = dObj.GetChild(0).GetComponent<Image>();
    }

    private void Update()
    {
        if(isTalking)
        {
            if(charLooker != null)
            {
                // Both positions are flattened to y = 0, so the character turns only about the
                // vertical axis.
                newRot = Quaternion.LookRotation(new Vector3(PlayerS.pVector.x, 0, PlayerS.pVector.z) - new Vector3(charLooker.position.x, 0, charLooker.position.z));
                // RotateTowards caps the turn at rotSpeed * deltaTime degrees: at 400 and 60 fps
                // that is about 6.7 degrees per frame.
                charLooker.rotation = Quaternion.RotateTowards(charLooker.rotation, newRot, rotSpeed * Time.deltaTime);
            }
            if (Input.GetButtonDown("SPC"))
            {
                if (index != endIndex && index >= 0)
                {
                    NextEvent();
                }
            }
            // The cooldown counts down only while talking; LMB clicks are ignored until it reaches
            // zero.
            if (delayA > 0)
            {
                delayA -= Time.deltaTime;
            }
            if (Input.GetButtonDown("ESC"))
            {
                NextEvent();
            }
            if (delayA <= 0 && Input.GetButtonDown("LMB"))
            {
                if(index < endIndex)
                {
                    Advance();
                }
                
            }       
        }
    }

    void NextEvent()
    {
        curr.StopDialogOW();
        isTalking = false;
        // A chained dialogue leaves the player locked and starts the next step; only the last one
        // restores the rigidbody and clears inEvent.
        if (hasNextEvent)
        {
            dialogAnimContOW.enable = false;
            text.text = "";
            curr.nextEvent.StartNextEvent();
        }
        else
        {
            // Only the unchained branch resets index to 0.
            index = 0;
            dialogAnimContOW.enable = false;
            text.text = "";
            PlayerS.instance.enableRB();
            PlayerS.inEvent = false;
        }
    }

    void Advance()
    {
        // With five lines, a click at index 4 ends the dialogue instead of advancing.
        if (index == (endIndex - 1))
        {
            advance = false;
            PlayerS.inEvent = false;
            NextEvent();
        }
        else
        {
            // The cooldown restarts on every advance, so fast clicks skip at most one line per
            // delay.
            dialogAnimContOW.Trigger();
            advance = false;
            delayA = delay;
            if(index != (endIndex - 1))
            {
                EventTracker.aud.clip = click;
                EventTracker.aud.Play();
            }
            // index is raised before the text and portrait are read, so each click shows the
            // following line.
            index++;
            text.text = dialog[index];
            // The sprite is reassigned only when the new speaker's portrait differs from the one
            // shown.
            if (dialogIMG.sprite != dbarSpriteData.instance.dbarOWSprites[characterIndex[index]])
            {
                dialogIMG.sprite = dbarSpriteData.instance.dbarOWSprites[characterIndex[index]];
            }
        }
    }

    public void StartDialog()
    {
        if (changesCamera)
        {
            // Only steps marked changesCamera switch cameras, before the player view is opened.
            metaCont.META.changeCam();
        }
        if (PlayerS.instance != null && PlayerS.isLooking)
        {
            PlayerS.instance.Open();
        }
        // Line and portrait come from index as it stands here; index is set to 0 only after the
        // bar is shown.
        delayA = delay;
        text.text = dialog[index];
        if (dialogIMG.sprite != dbarSpriteData.instance.dbarOWSprites[characterIndex[index]])
        {
            dialogIMG.sprite = dbarSpriteData.instance.dbarOWSprites[characterIndex[index]];
        }
        dialogAnimContOW.enable = true;
        isTalking = true;
        index = 0;
    }
}
