/*
 * On the first Player-tagged entry, optionally plays releaseClip and turns off isKinematic on
 * releaseObj's Rigidbody so physics starts moving it; done blocks later entries, so the release
 * happens once. releaseObj needs a Rigidbody, fetched in Start.
 */
using UnityEngine;

public class trigger_release : MonoBehaviour
{
    public AudioClip releaseClip;
    AudioSource source;
    public Transform releaseObj;
    Rigidbody releaseObjRB;
    bool done;
    public bool hasAudio;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        releaseObjRB = releaseObj.GetComponent<Rigidbody>();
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
            releaseObjRB.isKinematic = false;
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
