/*
 * Teleports any Player-tagged collider that enters to tt's position and plays clip ac. Start needs
 * an AudioSource on this object and an Animator on tAnim.
 */
using UnityEngine;

public class trigger_teleportHURT : MonoBehaviour
{
    public float dmg;

    public Transform tt, tAnim;

    AudioSource aud;
    public AudioClip ac;

    Animator anim;

    private void Start()
    {
        aud = GetComponent<AudioSource>();
        // The clip is assigned once, and each Play restarts ac from the beginning.
        aud.clip = ac;
        anim = tAnim.GetComponent<Animator>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.gameObject.transform.position = tt.position;
            aud.Play();
        }

    }
}
