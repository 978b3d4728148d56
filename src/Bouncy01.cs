using UnityEngine;

/// <summary>
/// Bounce pad that gives the player an upward impulse on entry.
/// </summary>
public class Bouncy01 : MonoBehaviour
{
    public float forceStrength;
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
            // Assumes the player object has a Rigidbody; Impulse applies the whole force at once,
            // independent of mass timing.
            other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * forceStrength, ForceMode.Impulse);
        }
    }
}
