/*
 * Runs a dialogue sequence indexed by storyIndex. While isTalking is set, each frame moves the
 * camera to the camPosPoints entry for the current line and refills the typing counter once it
 * runs out. Once clickRateA is not positive, it reads clicks: a left click advances and starts
 * Type, which reveals dialogue[storyIndex] one character every typeSpeed seconds, and a right
 * click steps back and shows the earlier line whole. camPosPoints needs at least as many entries
 * as dialogue, since both use the same index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facepunch.Steamworks;
using JetBrains.Annotations;

public class StoryBase : MonoBehaviour
{
    [Header("Index")]
    public int storyIndex;
    private int maxInt;
    private bool isTalking;
    
    [Header("Click Rate")] 
    public float clickRate;
    private float clickRateA;

    [Header("UI")] 
    public string[] dialogue;

    public Image[] portraits;
    public Text dialogueText;
    public Transform dTransform;
    private Animator dialogueAnim;

    public float typeSpeed;
    private int soundInt;
    public int maxSoundInt;

    [Header("Camera Coordinates")] 
    public Transform camera;
    public Transform[] camPosPoints;

    [Header("Actors")] 
    public Transform[] Actors;

    private Rigidbody[] actorRB;
    private Animator[] actorAnim;

    [Header("Actor Vectors")] 
    public Transform[] Actor1;
    public Transform[] Actor2;
    public Transform[] Actor3;
    public Transform[] Actor4;
    public Transform[] Actor5;
    public Transform[] Actor6;

    [Header("Initial Delay")] 
    private float initialDelayA;
    public float initialDelay;

    [Header("Audio")] 
    public int voiceBankID;
    
    private AudioSource audioMain;
    public AudioClip[] textSoundsActor1;
    public AudioClip[] textSoundsActor2;
    public AudioClip[] textSoundsActor3;
    public AudioClip[] textSoundsActor4;
    public AudioClip[] textSoundsActor5;
    public AudioClip[] textSoundsActor6;
    
    void Start()
    {
        // One Rigidbody and one Animator per actor, matched by index. The Animator comes from each
        // actor's first child, so every entry in Actors needs at least one child.
        actorRB = new Rigidbody[Actors.Length];
        actorAnim = new Animator[Actors.Length];
        for (int i = 0; i < Actors.Length; i++)
        {
            actorRB[i] = Actors[i].GetComponent<Rigidbody>();
            actorAnim[i] = Actors[i].GetChild(0).GetComponent<Animator>();
        }
        
        audioMain = GetComponent<AudioSource>();
        dialogueAnim = dTransform.GetComponent<Animator>();
        // The Update check storyIndex < maxInt - 1 uses this so advancing stops at the last entry;
        // with 5 lines, storyIndex stops at 4.
        maxInt = dialogue.Length;
    }
    void Update()
    {
        if (isTalking)
        {
            UpdateActor();
            UpdateCamera();

            // soundInt drops by one per typed letter in Type; once it reaches zero or below,
            // playTextSound resets it to maxSoundInt.
            if (soundInt <= 0)
            {
                playTextSound();
            }

            if (clickRateA <= 0)
            {
                // Advancing only works once the current line has been typed out in full, so a
                // click mid-typing does nothing; the last entry stays up.
                if (Input.GetButtonDown("LMB") && dialogueText.text == dialogue[storyIndex] && storyIndex < maxInt - 1)
                {
                    Advance();
                }

                if (Input.GetButtonDown("RMB"))
                {
                    Back();
                }
            }
        }
    }

    /// <summary>
    /// The index is increased before the typing coroutine starts, so it types the new line.
    /// </summary>
    void Advance()
    {
        dialogueText.text = "";
        storyIndex++;
        StartCoroutine(Type());
    }

    void Back()
    {
        // The clamp applies before the text is shown, so stepping back stops at index 1.
        storyIndex--;

        if (storyIndex <= 1)
        {
            storyIndex = 1;
        }

        // The earlier line appears in full at once, so the left-click check in Update passes right
        // away.
        dialogueText.text = dialogue[storyIndex];
    }

    IEnumerator Type()
    {
        foreach (char letter in dialogue[storyIndex].ToCharArray())
        {
            // A line already shown whole, as after Back, gets no more letters. Clearing isTalking
            // also stops typing, and the loop then runs through the remaining characters without
            // waiting.
            if (dialogueText.text != dialogue[storyIndex] && isTalking)
            {
                dialogueText.text += letter.ToString();
                soundInt--;
                yield return new WaitForSeconds(typeSpeed);
            }
        }
    }

    void UpdateCamera()
    {
        // The camera snaps to the point each frame rather than moving smoothly toward it.
        camera.position = camPosPoints[storyIndex].position;    
    }

    void playTextSound()
    {
        soundInt = maxSoundInt;
    }

    void UpdateActor()
    {
        
    }
    
    void StartDialogue()
    {
        
    }
}
