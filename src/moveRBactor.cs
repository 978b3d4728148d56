/*
 * Drops the object onto the ground below it at Start, then moves its rigidbody on each physics
 * step.
 */
using UnityEngine;

public class moveRBactor : MonoBehaviour
{
    Rigidbody rb;

    public Transform newPos;

    public LayerMask lm = 1;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Casts down up to 1000 units against lm, which defaults to the Default layer; on a hit
        // the object is placed at the hit point.
        if(Physics.Raycast(transform.position, Vector3.down * 1000, out RaycastHit hit, 1000, lm))
        {
            transform.position = hit.point;
        }
    }

    private void Update()
    {

    }

    private void FixedUpdate()
    {
        // newPos.position works as a velocity here: (0, 0, 5) moves the body 0.1 units per
        // 0.02-second step.
        rb.MovePosition(transform.position + newPos.position * Time.fixedDeltaTime);
    }
}
