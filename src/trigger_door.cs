/*
 * Opens a door when the player enters and closes it on any exit, playing doorSFX[0] on open and
 * doorSFX[1] on close, so that array needs two clips. Update pushes open to the door Animator
 * every frame, and the guards stop a repeated state from replaying its sound.
 */
using UnityEngine;

public class trigger_door : MonoBehaviour
{
    public AudioClip[] doorSFX;
    AudioSource SFX;
    public Transform doorOBJ;
    Animator doorANIM;
    bool open;
    // Start is called before the first frame update
    void Start()
    {
        doorANIM = doorOBJ.GetComponent<Animator>();
        SFX = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        doorANIM.SetBool("open", open);
    }

    void OnTriggerEnter(Collider other)
    {
        if (open)
        {
            return;
        }
        if (other.gameObject.CompareTag("Player"))
        {
            open = true;
            PlayAudio(0);
        }
    }

    void OnTriggerExit()
    {
        if (!open)
        {
            return;
        }
        open = false;
        PlayAudio(1);
    }

    void PlayAudio(int ID)
    {
        SFX.clip = doorSFX[ID];
        SFX.Play();
    }
}
