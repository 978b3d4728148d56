/*
 * Survives scene loads and applies the saved "audio" level, default 0, to the mixer.
 */
using UnityEngine;
using UnityEngine.Audio;
public class prefsInit : MonoBehaviour
{
    public AudioMixer mx;
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        mx.SetFloat("Volume", PlayerPrefs.GetFloat("audio", 0));
    }
}
