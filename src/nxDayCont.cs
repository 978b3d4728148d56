/*
 * Deactivates each direct child of this object; deeper descendants are hidden only through their
 * parents.
 */
using UnityEngine;

public class nxDayCont : MonoBehaviour
{
    public void disableOtherButtons()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
    }
}
