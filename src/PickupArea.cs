using UnityEngine;

/// <summary>
/// Trigger zone that pulls the pickup toward the player's hold point and parents it to the player.
/// </summary>
public class PickupArea : MonoBehaviour
{
    public TaltevioPlayer player;
    public Transform playerTransform;
    public Transform pickup;
    public bool canPickup;
    public bool didPickup;
    PickupTaltevio pickupcode;
    public float pickupSpeed;

    private void Start()
    {
        // Requires an object named "PLAYER" with a TaltevioPlayer component in the scene.
        player = GameObject.Find("PLAYER").GetComponent<TaltevioPlayer>();
        pickupcode = pickup.GetComponent<PickupTaltevio>();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    private void OnTriggerEnter(Collider other)
    {
    }

    /// <summary>
    /// Fires for any collider in the trigger; only the player picks up.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        canPickup = true;
        // The pickupped flag makes this run once per grab, so the Lerp moves the pickup only one
        // step before parenting.
        if(!pickupcode.pickupped && other.gameObject.CompareTag("Player"))
        {
            PickUp();
        }
    }

    void PickUp()
    {
        pickup.position = Vector3.Lerp(pickup.position, player.pickupPos.position, pickupSpeed * Time.deltaTime);
        pickup.parent = playerTransform;
        pickupcode.pickupped = true;
    }

    private void OnTriggerExit(Collider other)
    {
        canPickup = false;
    }
}
