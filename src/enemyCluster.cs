/*
 * Plays the alert clip each time this object is enabled; Awake assigns the clip before that.
 */
using UnityEngine;

public class enemyCluster : MonoBehaviour
{
    AudioSource aud;
    public AudioClip alert;

    void Awake()
    {
        aud = GetComponent<AudioSource>();
        aud.clip = alert;
    }

    void OnEnable()
    {
        aud.Play();
    }
}
