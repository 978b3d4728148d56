/*
 * Animates a player model and turns its legs toward camera-relative movement, without moving the
 * body itself. Update sets the grounded state and the Move and Back animator flags from the axes
 * read in the previous FixedUpdate. FixedUpdate reads the axes and slerps pLegs.
 */
using UnityEngine;

public class PlayerJ : MonoBehaviour
{
    public float forwardVel;
    public float backVel;
    public float tSpeed;
    public float grav;
    public float sRadius;
    public LayerMask ground;
    public bool isGrounded;
    private bool mBack;
    public Transform pLegs;
    private Transform pModel;
    private Animator pAnim;
    private Rigidbody rb;

    private float h;
    private float v;

    private Vector3 mDir;
    private Quaternion bRot;

    public Transform Camera;
    // Start is called before the first frame update
    void Start()
    {
        pModel = transform.GetChild(0);
        pAnim = pModel.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        isGrounded = Physics.CheckSphere(transform.position, sRadius, ground);

        mBack = v < 0;

        // Precedence groups this as h != 0 || (v != 0 && isGrounded), so horizontal input sets
        // Move even in the air.
        pAnim.SetBool("Move", ((h != 0 || (v !=0) && isGrounded)));
        pAnim.SetBool("Back", mBack);
    }

    private void FixedUpdate()
    {
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");

        mDir = ((h * Camera.right) + (v * Camera.forward));
        mDir = transform.TransformDirection(mDir.normalized);

        // The legs turn only with sideways and forward input together. Pure forward, backward or
        // sideways input leaves them as they are.
        if (h != 0 && v > 0)
        {
            bRot = Quaternion.LookRotation(new Vector3(mDir.x, 0, mDir.z));
            pLegs.localRotation = Quaternion.Slerp(pLegs.localRotation, bRot, tSpeed * Time.deltaTime);
        }
    }
}
