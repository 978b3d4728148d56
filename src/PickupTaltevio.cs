using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A throwable object. Once picked up it follows the player's rotation, and on click it is detached
/// and slides forward.
/// </summary>
public class PickupTaltevio : MonoBehaviour
{
    public Transform player;
    public float pickupSpeed;
    public float throwSpeed;
    private SphereCollider sc;
    public Transform AreaPickup;
    PickupArea area;
    public bool pickupped;
    TaltevioPlayer playerCode;

    // Start is called before the first frame update
    void Start()
    {
        sc = this.GetComponent<SphereCollider>();
        playerCode = player.GetComponent<TaltevioPlayer>();
        area = AreaPickup.GetComponent<PickupArea>();
        // Zero speed keeps the object still until it is first thrown.
        throwSpeed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(pickupped)
        {
            this.transform.rotation = player.rotation;
            if (Input.GetButtonDown("LMB"))
            {
                this.transform.parent = null;
                Throw();
                // After a throw the object slides at 12 until it hits something.
                throwSpeed = 12;
                sc.enabled = true;
                pickupped = false;
            }
        }
    }

    private void FixedUpdate()
    {
        // The facing is a world direction, so it is applied in world space.
        this.transform.Translate(transform.forward * throwSpeed * Time.deltaTime, Space.World);
    }

    private void Throw()
    {

    }

    private void OnCollisionEnter(Collision col)
    {
        pickupped = false;
        throwSpeed = 0;
    }
}
