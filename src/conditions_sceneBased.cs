/*
 * Holds a public done flag that setCond turns on and nothing here turns off.
 */
using UnityEngine;

public class conditions_sceneBased : MonoBehaviour
{
    public bool isDone;
    
    public void setCond()
    {
        isDone = true;
    }
}
