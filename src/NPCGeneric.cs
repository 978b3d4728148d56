/*
 * Runs a typed NPC conversation. NPCTrigger calls StartDialogue, which swaps to a detached
 * dialogue camera and shows the panel. Update then counts down the timers, moves the camera toward
 * newPos and handles clicks. Advance steps through Text and starts Type, which reveals one letter
 * per typeSpeed seconds. EndDialogue restores the player camera and resets the state once the
 * index reaches the end of Text. During the talk, the player's isTalking flag is set and the
 * FreeLookCam cannot turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

public class NPCGeneric : MonoBehaviour
{
    #region #### Camera Modifiers ####
    [Header("Camera Modifiers")]

    public Transform CameraObject;
    public Transform DialogueCam;
    public Transform Pivot;
    public FreeLookCam cam;
    public float CamSpeed;
    public bool isTalking;
    Quaternion quat;
    NPCTrigger t;
    #endregion
    #region #### Player ####
    Vector3 main;
    public Transform newPos;
    [Header("Player")]
    public GameObject PlayerObject;
    public TaltevioPlayer Taltevio;
    JulesPlayer Jules;
    #endregion
    #region #### UI ####
    [Header("UI")]
    public int dialogueInt;
    int endInt;
    int soundInt;
    public int soundIntA;
    public string[] Text;
    public Text dialogueText;
    public Transform dialogueObject;
    Animator dialogueAnimator;

    //Rates
    public float clickRate;
    float clickRateA;
    public float endTimer;
    float endTimerA;
    public float typeSpeed;
    #endregion
    #region #### Audio ####
    [Header("Audio")]
    AudioSource audioClick;
    public AudioClip click;

    #endregion
    #region #### Animation ####
    Animator NPCAnim;
    #endregion
    void Awake()
    {
        t = this.GetComponent<NPCTrigger>();
        soundInt = soundIntA;
        NPCAnim = this.GetComponent<Animator>();
        audioClick = GetComponent<AudioSource>();
        Jules = PlayerObject.GetComponent<JulesPlayer>();
        Taltevio = PlayerObject.GetComponent<TaltevioPlayer>();
        // endInt is one past the last line, so dialogueInt == endInt means every line has been
        // passed.
        endInt = Text.Length;
        DialogueCam.parent = Pivot;
        dialogueAnimator = dialogueObject.GetComponent<Animator>();
        clickRateA = clickRate;
        DialogueCam.localRotation = Quaternion.identity;
        // Parks the dialogue camera at a fixed offset behind Pivot; EndDialogue restores the same
        // pose.
        DialogueCam.localPosition = new Vector3(0, 0, -4);
    }

    // Update is called once per frame
    void Update()
    {
        quat = Quaternion.LookRotation(Taltevio.PlayerModel.localPosition - this.transform.position);
        dialogueAnimator.SetBool("Enable", isTalking);
        

        if (isTalking)
        {
            if (clickRateA >= 0)
            {
                clickRateA -= Time.deltaTime;
            }
            cam.m_TurnSpeed = 0;
            if (endTimerA > 0)
            {
                endTimerA -= Time.deltaTime;
            }

            if (dialogueInt == 0)
            {
                if (endTimerA <= 0)
                {
                    Advance();
                }
            }

                //Lerping to NPC//
                DialogueCam.localPosition = Vector3.Lerp(DialogueCam.position, newPos.localPosition, CamSpeed * Time.deltaTime);
                DialogueCam.localRotation = Quaternion.Slerp(DialogueCam.localRotation, newPos.localRotation, CamSpeed * Time.deltaTime);
                Taltevio.isTalking = true;


            // A click while a line is still typing shows the whole line at once. Resetting
            // clickRateA keeps the same click from also advancing, unless clickRate is zero or
            // less.
            if (Input.GetButtonDown("LMB") && dialogueText.text != Text[dialogueInt] && dialogueInt > 0)
            {
                dialogueText.text = Text[dialogueInt];
                clickRateA = clickRate;
            }
            if (Input.GetButtonDown("LMB") && dialogueInt < endInt && dialogueInt > 0 && clickRateA <= 0 && dialogueText.text == Text[dialogueInt])
            {
                Advance();
            }

            // Type lowers soundInt once per letter, so with soundIntA set to 3 a sound plays on
            // every third letter typed.
            if (soundInt <= 0)
            {
                PlaySoundNPC();
            }

            // This is checked after the click handling, so the Advance past the last line ends the
            // dialogue in that same frame.
            if (dialogueInt == endInt)
            {
                EndDialogue();
            }
        }
    }
    #region #### RESPONSES ####
    public void StartDialogue()
    {
        
        this.dialogueText.text = "";
        endTimerA = endTimer;
        isTalking = true;
        // The camera is unparented so it can move toward newPos independently of Pivot.
        DialogueCam.parent = null;
        DialogueCam.gameObject.SetActive(true);
        CameraObject.gameObject.SetActive(false);
        dialogueObject.gameObject.SetActive(true);
    }

    void EndDialogue()
    {
        // Starts NPCTrigger's cooldown so the click that ended the talk cannot start it again
        // straight away.
        t.AddDelay();
        dialogueText.text = "";
        Taltevio.isTalking = false;
        isTalking = false;
        CameraObject.gameObject.SetActive(true);
        DialogueCam.gameObject.SetActive(false);
        dialogueObject.gameObject.SetActive(false);
        DialogueCam.parent = Pivot;
        DialogueCam.localRotation = Quaternion.identity;
        DialogueCam.localPosition = new Vector3(0, 0, -4);
        dialogueInt = 0;
        // Turning is restored to a fixed 1.5, not to the value the camera had before the talk.
        cam.m_TurnSpeed = 1.5f;
        soundInt = soundIntA;
    }

    /// <summary>
    /// The index is increased before typing, so Type reads the new line; past the last line
    /// nothing is typed.
    /// </summary>
    void Advance()
    {
        dialogueInt++;
        this.dialogueText.text = "";
        if (dialogueInt < endInt)
        {
            StartCoroutine(Type());
        }
        audioClick.clip = click;
        audioClick.Play();
        dialogueAnimator.SetTrigger("Advance");
        clickRateA = clickRate;
    }

    void SelectDialogue()
    {

    }
    #endregion
    IEnumerator Type()
    {
        // The char array is taken once at the start. After a skip click fills the line, the
        // remaining letters pass without waiting, and once the talk has ended they are dropped
        // without waiting.
        foreach(char letter in Text[dialogueInt].ToCharArray())
        {
            if(dialogueText.text != Text[dialogueInt])
            {
                if (isTalking)
                {
                    dialogueText.text += letter;
                    soundInt--;
                    yield return new WaitForSeconds(typeSpeed);
                }
            }
        }
    }

    void PlaySoundNPC()
    {
        soundInt = soundIntA;
        audioClick.Play();
    }
}
