/*
 * An empty component: Start and Update do nothing, so attaching it has no effect.
 */
using UnityEngine;

public class HoverSelect : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
