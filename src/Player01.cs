/*
 * Third-person Rigidbody controller. The mouse turns pivot, Horizontal input turns the body,
 * Vertical input pushes it forward as acceleration, and RMB jumps while vertical velocity is zero.
 * Awake fetches every child by index, so the prefab layout decides which transform is Player,
 * pivot, camera, pos1, pos2 and aimpoint.
 */
using UnityEngine;

public class Player01 : MonoBehaviour
{
    public float Speed;
    public float RotSpeed;
    public float RotSpeedPlayer;
    public float JumpSpeed;
    float h;
    float v;
    public Transform pivot;
    public Transform cam;
    public Transform pos1;
    public Transform pos2;
    public Transform aimpoint;
    Rigidbody rb;
    public Transform Player;
    Animator anim1;
    Vector2 startforce;
    public bool isAiming;
    void Awake()
    {
        rb = GetComponent<Rigidbody>();
        Player = this.transform.GetChild(0);
        pivot = Player.GetChild(0);
        cam = pivot.GetChild(0);
        pos1 = pivot.GetChild(2);
        pos2 = pivot.GetChild(1);
        aimpoint = pivot.GetChild(3);
        anim1 = Player.GetComponent<Animator>();
        // Body yaw and pivot pitch turn at half the mouse yaw rate. RotSpeed 4 gives 2.
        RotSpeedPlayer = RotSpeed/2;
    }

    // Update is called once per frame
    void Update()
    {
        // Zero vertical velocity is the only jump condition.
        if (Input.GetButtonDown("RMB") && rb.velocity.y == 0)
        {
            rb.AddForce(transform.up * JumpSpeed, ForceMode.Impulse);
        }
    }
    void FixedUpdate()
    {
        h = Input.GetAxisRaw("Horizontal")*RotSpeedPlayer;
        v = Input.GetAxisRaw("Vertical")*Speed;
        float mh = Input.GetAxis("Mouse X");
        float mv = Input.GetAxis("Mouse Y");
        pivot.Rotate(-mv * RotSpeedPlayer, mh * RotSpeed, 0, Space.Self);
        transform.Rotate(0, h, 0, Space.Self);
        Vector3 forward = transform.forward * v;
        rb.AddForce(forward, ForceMode.Acceleration);
        anim1.SetBool("Anim", h != 0 || v != 0);
        // The camera re-aims after pivot has turned, so it keeps aimpoint in view.
        cam.LookAt(aimpoint);
    }
}
