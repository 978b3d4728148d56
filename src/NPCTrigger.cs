/*
 * Watches for the player in this NPC's trigger. While the player is in range, it turns NPCHead
 * toward playerHead; otherwise it turns the head back to defaultRot. On LMB it starts the sibling
 * NPCGeneric's dialogue when no talk is running and the post-talk delay has run out. The enter
 * array needs at least three clips: entering, leaving and clicking.
 */
using UnityEngine;

public class NPCTrigger : MonoBehaviour
{
    AudioSource audio;
    public AudioClip[] enter;
    public bool inRange;
    public Transform NPCHead;
    public Transform playerHead;
    NPCGeneric npc;
    public Quaternion defaultRot;
    public float rotSpeed;
    float delay;
    public float aDelay;
    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
        npc = GetComponent<NPCGeneric>();
    }

    // Update is called once per frame
    void Update()
    {
        // delay is set by AddDelay when a talk ends and counts down only while it is positive.
        if(delay > 0)
        {
            delay -= Time.deltaTime;
        }
        Quaternion quatA = Quaternion.LookRotation(playerHead.position - NPCHead.position);
        if (inRange)
        {
            if (Input.GetButtonDown("LMB") && !npc.isTalking)
            {
                if(delay <= 0)
                {
                    PlayClickAudio();
                    npc.StartDialogue();
                }
            }
            NPCHead.rotation = Quaternion.Slerp(NPCHead.rotation, quatA, rotSpeed * Time.deltaTime);
        }
        else
        {
            NPCHead.rotation = Quaternion.Slerp(NPCHead.rotation, defaultRot, rotSpeed * Time.deltaTime);
        }
     }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            inRange = true;
        }
        // The enter and exit sounds play for any collider, not only the player.
        audio.clip = enter[0];
        audio.Play();
    }

    void PlayClickAudio()
    {
        audio.clip = enter[2];
        audio.Play();
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            inRange = false;
        }
        audio.clip = enter[1];
        audio.Play();
    }

    public void AddDelay()
    {
        delay = aDelay;
    }
}
