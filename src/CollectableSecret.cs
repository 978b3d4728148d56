using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Secret pickup that runs Pickup when the player enters.
/// </summary>
public class CollectableSecret : MonoBehaviour
{
    public Transform UI;
    Animator dialogAnim;
    Transform dialog;

    void Awake()
    {
        // dialog is private and never assigned, so it must be set before Awake for this to work.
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
