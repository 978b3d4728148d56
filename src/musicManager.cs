/*
 * Background music player driven by per-frame volume ramps. Awake selects a clip from regMusic by
 * the type index unless the type is custom, and can start silent and fade in. Update runs three
 * flags: fade-out, fade-in, and swap, where a swap fades out, switches to newClip and then fades
 * in. startFin does nothing during a swap because the swap calls it itself once the switch is
 * made.
 */
using UnityEngine;

public class musicManager : MonoBehaviour
{

    public music.songTypes type;

    public AudioClip[] regMusic;

    AudioSource aud;
    public float fSpeed = 2f;
    public float fSpeedSwap = 8f;

    public bool isFadingOut;
    public bool isFadingIn;

    public bool isSwapping;
    public bool startNormalVol;

    AudioClip newClip;

    public static musicManager instance;

    public void Awake()
    {
        aud = this.GetComponent<AudioSource>();
        instance = this;
        if(type != music.songTypes.custom)
        {
            // The enum value is used as the index, so regMusic must follow the order of
            // music.songTypes.
            aud.clip = regMusic[(int)type];
            aud.Play();
        }
        if(startNormalVol == false)
        {
            aud.volume = 0f;
            // isSwapping is still false during Awake, so this always starts a fade-in from
            // silence.
            startFin();
        }
    }

    // Update is called once per frame
    public void Update()
    {
        if (isFadingOut)
        {
            if (aud.volume >= 0f)
            {
                // With fSpeed 2, full volume reaches silence in about 0.5 s.
                aud.volume -= fSpeed * Time.deltaTime;
            }
            if (aud.volume <= 0f)
            {
                // Snaps to exactly 0 and stops the fade.
                aud.volume = 0f;
                isFadingOut = false;
            }
        }
        if (isFadingIn)
        {
            if (aud.volume <= 1f)
            {
                aud.volume += fSpeed * Time.deltaTime;
            }
            if (aud.volume >= 1f)
            {
                isFadingIn = false;
                aud.volume = 1f;
            }
        }
        if (isSwapping)
        {
            if(aud.volume >= 0f)
            {
                aud.volume -= fSpeed * Time.deltaTime;
            }
            if(aud.volume <= 0f)
            {
                // isSwapping is cleared before startFin, so the fade-in is not refused. Example
                // with fSpeed 2 from full volume: the clip changes after about 0.5 s and is back
                // at full volume about 0.5 s later.
                aud.clip = newClip;
                aud.Play();
                isSwapping = false;
                startFin();
            }
        }
    }

    /// <summary>
    /// An active swap is not stopped by this call.
    /// </summary>
    public void startFout()
    {
        isFadingOut = true;
        isFadingIn = false;
    }

    public void startFin()
    {
        // A running swap fades in at its own end.
        if (isSwapping)
        {
            return;
        }
        isFadingIn = true;
        isFadingOut = false;
    }

    public void startSwap(AudioClip nC)
    {
        isSwapping = true;
        isFadingIn = false;
        newClip = nC; 
    }

    public void halfMute()
    {
        // These volume changes take effect at once, but any running fade overrides them on the
        // next frame.
        aud.volume = 0.5f;
    }

    public void fullVol()
    {
        aud.volume = 1f;
    }

    /// <summary>
    /// Converts the enum to an index into regMusic and swaps to that clip with fades.
    /// </summary>
    public void setMusic(music.songTypes ms)
    { 
        int i = (int)ms;
        Debug.Log(i.ToString());
        startSwap(regMusic[i]);
    }

    /// <summary>
    /// Switches immediately, with no fade, at the current volume.
    /// </summary>
    public void chMusic(AudioClip ac)
    {
        aud.clip = ac;
        aud.Play();
    }
}
