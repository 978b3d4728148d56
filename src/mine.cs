/*
 * The mine is launched forward by force[0] when it starts. While it is grounded and not yet
 * triggered, any rigidbody entering its trigger is thrown up by force[1], after which the mine
 * freezes and its animator gets dead. force needs at least two entries.
 */
using UnityEngine;

public class mine : MonoBehaviour
{
    bool isGrounded;
    bool isDead;

    public LayerMask ground;
    public float sRadius;
    public float[] force;

    Transform model;
    Animator mAnim;
    Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        mAnim = GetComponent<Animator>();
        rb.AddForce(Vector3.forward * force[0], ForceMode.Impulse);
    }

    // Update is called once per frame
    void Update()
    {
        isGrounded = Physics.CheckSphere(transform.position, sRadius, ground);
        mAnim.SetBool("grounded",isGrounded);
        mAnim.SetBool("dead",isDead);
    }

    private void OnTriggerEnter(Collider other) {
        if(isGrounded ==true && isDead == false && other.gameObject.GetComponent<Rigidbody>())
        {
            other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * force[1], ForceMode.Impulse);
            isDead = true;
            // Making the body kinematic stops physics from moving the mine after it goes off.
            rb.isKinematic = true;
        }
    }

    void Die ()
    {
        Destroy(gameObject);
    }
}
