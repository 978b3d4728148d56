using UnityEngine;

/// <summary>
/// Trigger volume. Entering it only runs a tag comparison.
/// </summary>
public class DeathTrigger : MonoBehaviour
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
        other.gameObject.CompareTag("Player");
    }
}
