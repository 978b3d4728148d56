/*
 * Maps buttons to the music manager on their press frame: LMB starts a fade-out, RMB a fade-in,
 * and G swaps to clip n.
 */
using UnityEngine;


public class fadeAudioController : MonoBehaviour
{
    public AudioClip n;

    private void Update()
    {
        if(Input.GetButtonDown("LMB"))
        {
            musicManager.instance.startFout();
        }
        if (Input.GetButtonDown("RMB"))
        {
            musicManager.instance.startFin();
        }
        if(Input.GetButtonDown("G"))
        {
            musicManager.instance.startSwap(n);
        }
    }
}
