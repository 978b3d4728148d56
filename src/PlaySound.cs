/*
 * Plays clipToPlay once, either through the sound manager when the Dialog2D reaches clipIndex, or
 * from this object's AudioSource when playClip is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaySound : MonoBehaviour
{
    AudioSource animAudio;

    public AudioClip clipToPlay;

    public int clipIndex;

    public Dialog2D d2d;

    public bool isIndependent;

    public bool is2dEvnt;

    private bool alreadyPlayed;

    public bool alsoFadesOutSong;

    void Start()
    {
        if (!isIndependent) d2d = GetComponent<Dialog2D>();
        animAudio = GetComponent<AudioSource>();
    }

    void Update()
    {
        // 2D-event instances skip the index check and play only through playClip.
        if (is2dEvnt) return;
        if (d2d.index >= clipIndex && !alreadyPlayed)
        {
            alreadyPlayed = true;
            soundManager.instance.playCustomSound(clipToPlay);
        }
    }

    public void playClip()
    {
        alreadyPlayed = true;
        animAudio.clip = clipToPlay;
        animAudio.PlayOneShot(animAudio.clip);
    }
}
