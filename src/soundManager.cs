/*
 * Single-channel sound-effect player. Each method assigns one clip to the cached AudioSource and
 * plays it from the start, so a new sound cuts off whatever was playing. instance is set in Awake,
 * so callers must not use it before this object has awakened.
 */
using UnityEngine;

public class soundManager : MonoBehaviour
{
    public static soundManager instance;

    public AudioClip genericStinger;
    public AudioClip transportStinger;
    public AudioClip talkStinger;
    public AudioClip excitingStinger;
    public AudioClip tutorialStinger;
    public AudioClip finTut;
    public AudioClip click;
    public AudioClip backClick;
    public AudioClip dayEndSting;
    public AudioClip hStartSting;
    public AudioClip perfectDeath;

    public AudioClip attack;
    public AudioClip pause;
    public AudioClip unPause;
    public AudioClip noFire;

    public AudioClip cashSting;

    public AudioClip failSting;

    public AudioClip enableSting;
    public AudioClip hurtSting;
    public AudioClip correctSting;
    public AudioClip wrongSting;
    public AudioClip waveSting;

    AudioSource aud;

    /// <summary>
    /// Needs an AudioSource on the same object; every play method reuses it.
    /// </summary>
    void Awake()
    {
        instance = this;
        aud = GetComponent<AudioSource>();

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Assigning the clip and calling Play restarts from the beginning even if the same clip is
    /// already playing.
    /// </summary>
    public void clickDialog()
    {
        aud.clip = click;
        aud.Play();
    }

    public void playNoFire()
    {
        aud.clip = noFire;
        aud.Play();
    }

    public void backClickDialog()
    {
        aud.clip = backClick;
        aud.Play();

    }

    public void pausePlay()
    {
        aud.clip = pause;
        aud.Play();
    }

    public void unPauseSound()
    {
        aud.clip = unPause;
        aud.Play();
    }
    public void playPerfectDeath()
    {
        aud.clip = perfectDeath;
        aud.Play();
    }

    public void playAttack()
    {
        aud.clip = attack;
        aud.Play();
    }

    /// <summary>
    /// Used by the pen minigame both when capping starts and when a point is scored.
    /// </summary>
    public void playGenSting()
    {
        aud.clip = genericStinger;
        aud.Play();
    }

    public void playTransSting()
    {
        aud.clip = transportStinger;
        aud.Play();
    }

    public void playTalkSting()
    {
        aud.clip = talkStinger;
        aud.Play();
    }

    public void playExciteSting()
    {
        aud.clip = excitingStinger;
        aud.Play();
    }

    public void playTutorialSting()
    {
        aud.clip = tutorialStinger;
        aud.Play();
    }

    public void playfinSting()
    {
        aud.clip = finTut;
        aud.Play();
    }

    public void playHStartSting()
    {
        aud.clip = hStartSting;
        aud.Play();
    }

    public void playCashSting()
    {
        aud.clip = cashSting;
        aud.Play();
    }

    public void playDayEndSting()
    {
        aud.clip = dayEndSting;
        aud.Play();
    }

    /// <summary>
    /// Played when a ball goes into the wrong hole.
    /// </summary>
    public void playFailSting()
    {
        aud.clip = failSting;
        aud.Play();
    }

    public void playHurtSting()
    {
        aud.clip = hurtSting;
        aud.Play();
    }

    public void playEnableSting()
    {
        aud.clip = enableSting;
        aud.Play();
    }

    /// <summary>
    /// Plays the same failSting clip as playFailSting.
    /// </summary>
    public void playCrumbleSting()
    {
        aud.clip = failSting;
        aud.Play();
    }

    /// <summary>
    /// true plays correctSting and false plays wrongSting; either one replaces the current sound.
    /// </summary>
    public void playPromptSting(bool isCor)
    {
        if (isCor == true)
        {
            aud.clip = correctSting;
            
        }
        else
        {
            aud.clip = wrongSting;
        }
        aud.Play();
    }

    /// <summary>
    /// Plays any given clip on the shared channel, as the quiz and animation events do for their
    /// own sounds.
    /// </summary>
    public void playCustomSound(AudioClip Aclip)
    {
        aud.clip = Aclip;
        aud.Play();
    }

    public void playWaveSting()
    {
        aud.clip = waveSting;
        aud.Play();
    }
}
