/*
 * Starts one of four EventStarters, chosen by the overworld clock's time of day. It fires when the
 * player enters the trigger, or, when isClicked is set, on a left click while the player is
 * inside.
 */
using UnityEngine;

public class triggerEVS : MonoBehaviour
{

    public EventStarter[] evs;

    public bool isClicked;
    bool trig;
   
    // Update is called once per frame
    void Update()
    {
        if (trig) {
            if (Input.GetButtonDown("LMB")) { triggerTimeSensitiveEvent(); }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (isClicked)
            {
                trig = true;
            }
            else { triggerTimeSensitiveEvent(); }
        }
    }
    void OnTriggerExit() {
        // Non-clicked triggers never set trig, so leaving has nothing to clear.
        if (!isClicked) { return; }
        trig = false;
    }
    void triggerTimeSensitiveEvent()
    {
        switch (ow_clock.instance.timeofDay)
        {
            default:
                // Other times of day start nothing. evs needs four entries, in the order early
                // morning, morning, afternoon, sunset.
                return;
            case clock.tod.earlyMorning:
                evs[0].StartNextEvent();
                break;
            case clock.tod.morning:
                evs[1].StartNextEvent();
                break;
            case clock.tod.afternoon:
                evs[2].StartNextEvent();
                break;
            case clock.tod.sunset:
                evs[3].StartNextEvent();
                break;
        }
    }
}
