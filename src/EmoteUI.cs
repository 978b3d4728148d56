/*
 * Shows the emote object once the DialogueS on currentStoryObject reaches line emoteInt; nothing
 * in this class hides it again.
 */
using UnityEngine;

public class EmoteUI : MonoBehaviour
{
    public Transform currentStoryObject;

    private DialogueS currentDialogue;

    public int emoteInt;

    public Transform EmoteObj;

    private Animator emoteAnim;

    void Start()
    {
        currentDialogue = currentStoryObject.GetComponent<DialogueS>();
    }

    // Update is called once per frame
    void Update()
    {
        if (currentDialogue.index == emoteInt)
        {
            EmoteObj.gameObject.SetActive(true);
        }
    }
}
