/*
 * On the first Player-tagged entry, optionally plays releaseClip and fires the trigger parameter
 * on animObj's Animator; done then blocks every later entry for this component's lifetime. With
 * hasAudio false the sound is skipped but the animation still fires.
 */
using UnityEngine;

public class trigger_playAnim : MonoBehaviour
{
    public AudioClip releaseClip;
    AudioSource source;
    public Transform animObj;
    Animator ao_anim;
    bool done;
    public bool hasAudio;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        ao_anim = animObj.GetComponent<Animator>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if(done)
            {
                return;
            }
            AudioPlay();
            ao_anim.SetTrigger("trigger");
            done = true;
        }
    }

    void AudioPlay()
    {
        if(!hasAudio)
        {
            return;
        }
        source.clip = releaseClip;
        source.Play();
    }
}
