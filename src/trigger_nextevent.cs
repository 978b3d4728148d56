/*
 * Calls StartNextEvent on the assigned step es each time a Player-tagged collider enters.
 */
using UnityEngine;

public class trigger_nextevent : MonoBehaviour
{
    public EventStarter es;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            es.StartNextEvent();
        }
    }
}
