/*
 * Adds cash through vars.addCash each time a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class trigger_addCash : MonoBehaviour
{
    public float cash;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            vars.addCash(cash);
        }
    }
}
