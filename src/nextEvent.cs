/*
 * Ends an event step: if flagged, it re-enables the listed actors, then calls endAnim on the
 * assigned EventStarter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class nextEvent : MonoBehaviour
{
    public bool disabledActors; 
    public EventStarter ds; 
    public GameObject[] Actors;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void SD()
    {
        if(disabledActors == true)
        {
            foreach (GameObject aa in Actors)
            {
                aa.SetActive(true);
            }
        }
        ds.endAnim();

    }
}
