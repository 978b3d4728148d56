/*
 * While the player stands in this trigger, an LMB press deactivates objToDisable and destroys this
 * trigger's object, so the action happens only once. Both enter and exit check for the Player tag.
 */
using UnityEngine;

public class trigger_disableGO : MonoBehaviour
{
    public GameObject objToDisable;
    bool isIn;

    private void Update()
    {
        if (isIn)
        {
            if (Input.GetButtonDown("LMB"))
            {
                objToDisable.SetActive(false);
                Destroy(this.gameObject);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isIn = true;
        }
    }
    
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isIn = false;
        }
    }
}
