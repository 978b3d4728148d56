/*
 * Sets PlayerS.isLooking, switching the player into first-person look mode.
 */
using UnityEngine;

public class UISwap : MonoBehaviour
{
    void Swap()
    {
        PlayerS.isLooking = true;
    }
}
