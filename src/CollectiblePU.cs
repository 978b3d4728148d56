using UnityEngine;

/// <summary>
/// Sits on the collectible's model and flags when the player touches it; Collectible polls this
/// flag.
/// </summary>
public class CollectiblePU : MonoBehaviour
{
    public bool isCollected;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isCollected = true;
        }
    }
}
