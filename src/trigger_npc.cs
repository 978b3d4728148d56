/*
 * Starts EVS's next event when LMB is pressed while the player is inside; trig is then cleared, so
 * another talk needs a fresh entry.
 */
using UnityEngine;

public class trigger_npc : MonoBehaviour
{
    public bool trig;
    public EventStarter EVS;
    void Update()
    {
        if (trig)
        {
            if (Input.GetButtonDown("LMB"))
            {
                EVS.StartNextEvent();
                trig = false;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            trig = true;
        }
    }

    void OnTriggerExit()
    {
        trig = false;
    }
}
