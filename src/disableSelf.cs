/*
 * Deactivates its own GameObject in Start; Update has an empty body.
 */
using UnityEngine;

public class disableSelf : MonoBehaviour
{
    private void Start()
    {
        this.gameObject.SetActive(false);
    }

    private void Update()
    {

    }
}
