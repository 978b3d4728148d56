using UnityEngine;

/// <summary>
/// Shows the end dialog and plays the excitement sting; endMusic is not used here.
/// </summary>
public class cc_end : MonoBehaviour
{
    public GameObject endDialog;
    public AudioClip endMusic;

    //let the player know's it's over
    public void endActivity()
    {
        endDialog.SetActive(true);
        soundManager.instance.playExciteSting();
    }
}
