using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Secret pickup that runs Pickup when the player enters.
/// </summary>
public class CollectableSecret : MonoBehaviour
{
    public Transform UI;
    Animator dialogAnim;
    public Transform dialog;

    void Awake()
    {
        // dialog is set in the inspector.
        dialogAnim = dialog.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Pickup();
        }
    }

    void Pickup()
    {
        
    }
}
