using UnityEngine;

/// <summary>
/// Turns on character choosing when anything enters its trigger collider.
/// </summary>
public class SHTriggers : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter()
    {
        Safehouse.isChoosing = true;
    }
}
