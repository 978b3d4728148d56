/*
 * Handles a clicked prompt answer. It plays a sting, clears the prompt flag and locks the cursor.
 * The result goes either to igeh's timer, when tied to a timed event, or to the correct or wrong
 * EventStarter. A correct answer also calls majCheck.addInt. The exit coroutine then triggers the
 * holder's animation and hides the holder a quarter second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class promptButtonTimer : MonoBehaviour
{
    public bool isCorrectAnswer;
    public bool tiedToTimedEvent;
    public bool mahj;

    public Transform buttonHolder;
    Animator anim;

    public EventStarter correctEvnt;
    public EventStarter wrongEvnt;

    private void Awake()
    {
        // buttonHolder must carry an Animator, because exit triggers it.
        anim = buttonHolder.GetComponent<Animator>();
    }

    public void answerPrompt()
    {
        soundManager.instance.playPromptSting(isCorrectAnswer);
        prompEVNT.isPromptEvent = false;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        if (isCorrectAnswer == true)
        {
            if (tiedToTimedEvent == true)
            {
                igeh.instance.stopTimer(true);
            }
            else
            {
                correctEvnt.StartNextEvent();
            }
            soundManager.instance.playPromptSting(true);
            majCheck.addInt();
        }
        else
        {
            if (tiedToTimedEvent == true)
            {
                igeh.instance.stopTimer(false);
            }
            else
            {
                wrongEvnt.StartNextEvent();
            }
            soundManager.instance.playPromptSting(false);
        }
        StartCoroutine(exit());
    }

    private IEnumerator exit()
    {
        anim.SetTrigger("a");

        // WaitForSeconds counts scaled time, so while timeScale is 0 the holder stays visible.
        yield return new WaitForSeconds(0.25f);
        buttonHolder.gameObject.SetActive(false);
    }
}
