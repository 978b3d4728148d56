/*
 * Sets objDisable active when enables is set, or inactive otherwise, whenever the sibling
 * DialogOW's index equals intToDisable.
 */
using UnityEngine;

public class ow_disableGO : MonoBehaviour
{
    private DialogOW dow;
    public GameObject objDisable;
    public bool enables;

    public int intToDisable;

    private void Awake()
    {
        dow = GetComponent<DialogOW>();
    }

    private void Update()
    {
        // DialogOW.enabled is not checked here, so an intToDisable of 0 also matches before the
        // dialogue starts and after it resets.
        if(dow.index == intToDisable)
        {
            disableAction();
        }
    }

    void disableAction()
    {
        if(enables)
        {
            objDisable.SetActive(true);
        }
        else
        {
            objDisable.SetActive(false);
        }
    }
}
