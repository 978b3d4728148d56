/*
 * Sets metaCont.isPaused to true on every frame while this component is enabled.
 */
using UnityEngine;

public class isPaused : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {
        metaCont.isPaused = true;
    }
}
