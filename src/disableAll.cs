/*
 * In Start, deactivates every direct child of this object; grandchildren keep their own active
 * flags.
 */
using UnityEngine;

public class disableAll : MonoBehaviour
{
    private void Start()
    {
        disableObj();
    }

    void disableObj()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
    }
}
