using UnityEngine;

/// <summary>
/// Projectile that moves forward in local space and is removed on any collision or after lifeTime.
/// </summary>
public class ProjectileA : MonoBehaviour
{
    public float pSPEED, lifeTime;
    public int projID;

    Rigidbody rb;
    RaycastHit ht;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Called every frame, but Unity keeps the first scheduled destroy time, so the object
        // lasts lifeTime.
        Destroy(gameObject, lifeTime);
        transform.Translate(Vector3.forward * pSPEED * Time.deltaTime);
    }

    private void OnCollisionEnter(Collision other)
    {       
       Explode();
    }

    public void Explode()
    {
        Destroy(gameObject);
    }
}
