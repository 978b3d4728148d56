/*
 * Switches the player to outfit oInt through PlayerS on each entry by a Player-tagged collider.
 */
using UnityEngine;

public class trigger_changeOutfit : MonoBehaviour
{
    public int oInt;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            PlayerS.instance.SwapOutfit(oInt);
        }
    }
}
