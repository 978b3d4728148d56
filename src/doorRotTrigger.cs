/*
 * Opens the linked door when the "LMB" button is pressed while a collider is inside this trigger,
 * and closes the door as soon as a collider leaves.
 */
using UnityEngine;

public class doorRotTrigger : MonoBehaviour
{
    public doorRot associatedDoor;

    private bool inTrig;

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("LMB"))
        {
            if(inTrig && associatedDoor.open == false)
            {
                associatedDoor.openDoor();
            }
        }
    }

    /// <summary>
    /// Any collider counts, not only the player, and one collider leaving clears the flag even if
    /// others are still inside.
    /// </summary>
    private void OnTriggerEnter(Collider other) 
    {
        inTrig = true;
    }

    private void OnTriggerExit(Collider other) 
    {
        inTrig = false;

        if(associatedDoor.open == true)
        {
            associatedDoor.close();
        }        
    }
}
