/*
 * On player entry, asks igeh to start a timer with the values timer, nextEVS and lossEVS.
 */
using UnityEngine;

public class trigger_startTimer : MonoBehaviour
{
    public EventStarter lossEVS;
    public EventStarter nextEVS;

    public int timer;
    public bool destroysSelf;

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            igeh.instance.startTimer(timer, nextEVS, lossEVS);
            // Without destroysSelf, each new entry starts the timer again.
            if(destroysSelf)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
