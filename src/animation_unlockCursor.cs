/*
 * Offers one public method that activates the assigned UI object when called.
 */
using UnityEngine;

public class animation_unlockCursor : MonoBehaviour
{
    public GameObject UI;
    public void unlockCursor()
    {
        UI.SetActive(true);
    }
}
