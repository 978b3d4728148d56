/*
 * Shows a prompt for an event step and raises the shared isPromptEvent flag. Awake resolves the
 * two prompt objects and hides them. startPrompt frees the cursor, blocks pausing, and shows
 * either the retry prompt or the main canvas.
 */
using UnityEngine;

public class prompEVNT : MonoBehaviour
{
    public GameObject promptCanvas, retryPrompt;
    public bool isRetry;
    EventStarter evs;

    public static bool isPromptEvent;
    static GameObject foundCanvas, foundRetry;

    private void Awake()
    {
        // Falls back to objects named "promptCanvas" and "retryPrompt" when not assigned, or to
        // the ones an earlier prompt step already hid.
        if(promptCanvas == null)
        {
            promptCanvas = GameObject.Find("promptCanvas") ?? foundCanvas;
        }
        if(retryPrompt == null)
        {
            retryPrompt = GameObject.Find("retryPrompt") ?? foundRetry;
        }
        // The static copies are overwritten on every Awake, so the last prompt step to wake sets
        // what later ones fall back to.
        foundCanvas = promptCanvas;
        foundRetry = retryPrompt;
        evs = GetComponent<EventStarter>();
        // Nothing is hidden unless both objects were found.
        if(promptCanvas != null && retryPrompt != null)
        {
            retryPrompt.SetActive(false);
            promptCanvas.SetActive(false);
        }
        
    }

    public void startPrompt()
    {
        isPromptEvent = true;
        metaCont.META.cannotPause = true;
        // The cursor is unlocked and shown so the prompt can be clicked.
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        // A retry prompt does not advance the chain here; a normal prompt starts the next step at
        // once through endPrompt.
        if(isRetry)
        {
            retryPrompt.SetActive(true);
        }
        else
        {
            promptCanvas.SetActive(true);
            evs.endPrompt();
        }
        
    }
}
