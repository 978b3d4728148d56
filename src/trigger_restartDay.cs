/*
 * Calls ow_clock.restartDay when a collider tagged Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class trigger_restartDay : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            ow_clock.restartDay();
        }
    }
}
