using UnityEngine;

/// <summary>
/// Empty placeholder behaviour.
/// </summary>
public class PositionMover1 : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerStay()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
