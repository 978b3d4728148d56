/*
 * Deactivates its own GameObject whenever finishAnimation is called.
 */
using UnityEngine;

public class gCashAnimEvent : MonoBehaviour
{
    public void finishAnimation()
    {
        gameObject.SetActive(false);
    }
}
