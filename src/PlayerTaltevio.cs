/*
 * Each frame, checks whether a sphere of radius sRadius at the object's position overlaps any
 * collider on the ground layers, and stores the result in isGrounded.
 */
using UnityEngine;

public class PlayerTaltevio : MonoBehaviour
{
    public float pSpeed;
    public float pSpeedAir;
    public float jForce;
    public float sRadius;
    public LayerMask ground;
    private bool isGrounded;
    private bool isPrevG;
    private bool isRunning;
    private Transform pModel;
    private Animator pAnim;
    private Rigidbody rb;

    private void Start()
    {
        pAnim = pModel.GetComponent<Animator>();
    }

    private void Update()
    {
        isGrounded = Physics.CheckSphere(transform.position, sRadius, ground);
    }
}
