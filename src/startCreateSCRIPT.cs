/*
 * Prints the given integer to the Unity console through MonoBehaviour.print.
 */
using UnityEngine;

public class startCreateSCRIPT : MonoBehaviour
{
    public void PRINTTRUE(int number)
    {
        print(number.ToString());
    }
}
