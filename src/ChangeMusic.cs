/*
 * Fires one music change once a Dialog2D reaches a chosen line. Each frame Update compares the
 * dialog's index with intThatChanges. The first time the index reaches it while that dialog is
 * enabled, Update runs the action picked by ch and latches didSwitch so it never repeats.
 */
using UnityEngine;

public class ChangeMusic : MonoBehaviour
{
    public enum chType
    {
        swapSong,
        fadeOut,
        fadeIn
    }

    public chType ch;

    public music.songTypes music;

    public bool isIndependent;

    public bool customSong;

    public AudioSource audio;

    public AudioClip newClip;

    public int intThatChanges;

    public Dialog2D ds;

    private bool didSwitch;

    void Start()
    {
        // When not independent, the dialog must sit on this same object; otherwise ds has to be
        // assigned in the Inspector, since Update reads it every frame.
        if (!isIndependent) ds = GetComponent<Dialog2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (ds.index >= intThatChanges && !didSwitch && ds.enabled)
        {
            switch(ch)
            {
                case (chType.swapSong):
                    switchSong();
                    break;
                
                case (chType.fadeOut):
                    fadeOut();
                    break;

                case (chType.fadeIn):
                    fadeIn();
                    break;
            }
        }
    }

    void switchSong()
    {
        if (customSong) musicManager.instance.chMusic(newClip);
        else if (!customSong) musicManager.instance.setMusic(this.music);
        didSwitch = true;
    }

    void fadeOut()
    {
        musicManager.instance.startFout();
        didSwitch = true;
    }

    void fadeIn()
    {
        musicManager.instance.startFin();
        didSwitch = true;
    }
}
