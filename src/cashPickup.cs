/*
 * On entry by a Player-tagged collider, adds cashAmt through vars.addCash and destroys the pickup
 * so it pays out once.
 */
using UnityEngine;
using Facepunch.Steamworks;


public class cashPickup : MonoBehaviour
{
    public float cashAmt = 100f;
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            vars.addCash(cashAmt);
            Destroy(gameObject);
        }
    }
}
