using UnityEngine;

/// <summary>
/// Trigger component with no behaviour yet. Entering it does nothing.
/// </summary>
public class CollisionPlayer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {

    }
}
