/*
 * Holds an event for waitTime seconds. StartWait starts the countdown and at once fires any
 * optional sound, music swap or image change, and Update calls StopWait on the EventStarter once
 * the time runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaitNextEvent : MonoBehaviour
{
    public float waitTime;
    private float waitTimeA;

    private bool startWait;

    [Header("Cam Switch")]
    public bool isCamSwitch;

    private EventStarter curr;

    private GameObject cam;

    public Transform switchT;

    [Header("IF WE NEED TO PLAY A SOUND WHILE WE'RE WAITING")]
    public bool hasSound;

    [Header("IF WE NEED TO PLAY A SOUND WHILE WE'RE WAITING")]
    public bool changesMusic;
    public AudioClip soundCue;
    public AudioClip newSong;

    [Header("Do we need to change the 2D image?")]
    public bool changesImg;
    [Header("Do we need to change the 2D image?")]
    public bool finished;
    public Image img;
    public Sprite newimg;
    void Start()
    {
        curr = GetComponent<EventStarter>();
    }

    void Update()
    {
        if (startWait && waitTimeA > 0)
        {
            waitTimeA -= Time.deltaTime;
        }

        // finished latches so StopWait is called once; if finished is already set, this call is
        // skipped.
        if (waitTimeA <= 0 && startWait && !finished)
        {
            curr.StopWait();
            finished = true;
        }
    }

    public void StartWait()
    {
        startWait = true;
        waitTimeA = waitTime;
        if (hasSound) soundManager.instance.playCustomSound(soundCue);
        if (changesMusic) musicManager.instance.startSwap(newSong); 
        if (changesImg) img.sprite = newimg;
    }
}
