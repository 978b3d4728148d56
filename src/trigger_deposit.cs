/*
 * A deposit point where the player hands over collected items to meet a quota. While the player is
 * inside, a left click moves items from collectController.instance.collect toward numberOfObj.
 * Once the quota is met, the win sound plays, the door opens and the point stops accepting clicks.
 * The animator's "a" bool shows whether the player is in range.
 */
using UnityEngine;

public class trigger_deposit : MonoBehaviour
{
    bool isIn;
    public int numberOfObj;
    public Animator depositAnim;
    public Animator door;
    public AudioClip fail;
    public AudioClip win;
    public AudioClip inward;
    AudioSource aud;
    void Start()
    {
        aud = GetComponent<AudioSource>();
        depositAnim = GetComponent<Animator>();
    }

    void Update()
    {
        depositAnim.SetBool("a", isIn);
        if (isIn)
        {
            if (Input.GetButtonDown("LMB")) { deposit(); }
        }
    }
    void deposit()
    {
        // A click made while paused also resumes the game before any deposit happens.
        if (jMetaCont.instance.paused)
        {
            jMetaCont.instance.Play();
        }
        if (collectController.instance.collect == 0) { return; }
        else if (collectController.instance.collect >= numberOfObj)
        {
            // For example, with 7 carried and 5 required, 2 stay carried and the quota drops to 0,
            // which opens the door below.
            collectController.instance.collect -= numberOfObj;
            numberOfObj = 0;
            collectController.instance.amt.text = collectController.instance.collect.ToString();
        }
        else if (collectController.instance.collect < numberOfObj)
        {

            // For example, with 3 carried and 5 required, the quota falls to 2 and the carried
            // count falls to 0, and the fail sound plays.
            numberOfObj -= collectController.instance.collect;
            collectController.instance.collect = 0;
            collectController.instance.amt.text = collectController.instance.collect.ToString();
            aud.clip = fail;
            aud.Play();
        }
        if (numberOfObj <= 0)
        {
            aud.clip = win;
            aud.Play();
            door.SetTrigger("e");
            isIn = false;
        }

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Once the quota reaches 0, entering again no longer allows deposits.
            if (numberOfObj > 0)
            {
                isIn = true;
                aud.clip = inward;
                aud.Play();
            }
        }
    }
    void OnTriggerExit()
    {
        isIn = false;
    }
}
