using UnityEngine;

/// <summary>
/// Side pusher that knocks the player toward their own left.
/// </summary>
public class BouncyL : MonoBehaviour
{
    public Transform playerTrans;
    private Rigidbody rb;

    public float forceStrength;
    // Start is called before the first frame update
    void Start()
    {
        rb = playerTrans.GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Uses the player's local right axis, not the pad's, so the push direction depends on
            // which way the player faces.
            other.gameObject.GetComponent<Rigidbody>().AddForce(-other.transform.right * forceStrength, ForceMode.Impulse);
        }
    }
}
