/*
 * On entry by a Player-tagged collider, starts evs's next event and then deactivates the player
 * object, which Start finds by the name PLAYER if unassigned.
 */
using UnityEngine;

public class eventTrigger : MonoBehaviour
{
    public GameObject player;
    public EventStarter evs;

    void Start()
    {
        if (player == null)
        {
            player = GameObject.Find("PLAYER");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            evs.StartNextEvent();
            player.SetActive(false);
        }
    }
}
