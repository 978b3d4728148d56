/*
 * Swaps cameras while the player is inside: entry activates NewCam, disables oldCam and records
 * NewCam as the player's camToDisable with newAngle set, and any exit restores both. oldCam is
 * taken from the player's camToDisable in Start, replacing the Inspector value.
 */
using UnityEngine;

public class trigger_camchange : MonoBehaviour
{
    public GameObject player;
    PlayerS p;
    public GameObject NewCam;
    public GameObject oldCam;
    Vector3 newVector;

    void Start()
    {
        if (player == null)
        {
            player = GameObject.Find("PLAYER");
        }
        p = player.GetComponent<PlayerS>();
        oldCam = p.camToDisable;
        NewCam.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }




    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            p.camToDisable = NewCam;
            p.newAngle = true;
            NewCam.SetActive(true);
            oldCam.SetActive(false);
        }
    }

    void OnTriggerExit()
    {
        p.camToDisable = oldCam;
        p.newAngle = false;
        NewCam.SetActive(false);
        oldCam.SetActive(true);
   
    }

}
