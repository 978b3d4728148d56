/*
 * Drives a Rigidbody from camera-relative input. Update clamps health and records mouse-button
 * presses, and FixedUpdate turns the Horizontal and Vertical axes into a force on each physics
 * step, with extra downward acceleration while airborne. TakeDMG subtracts from health with no
 * lower bound.
 */
using UnityEngine;

/// <summary>
/// Rigidbody player that moves relative to the camera at groundedSpeed or inAirSpeed; its model is
/// child 0.
/// </summary>
public class Player : MonoBehaviour
{
    [Header("Speed Variables")]
	private float Speed;
	public float groundedSpeed, inAirSpeed;
	public float jumpForce, downForce, gravity;
	public float TurningSpeed;

    [Header("Damage & Health")]
	public float Damage, health;
	public float maxHealth;

	private bool jump, attack;
	Rigidbody rb;

    [Header("Audio")]
	public AudioClip[] stepAudio;
	private AudioSource playerAudio;
	public Transform camera;
	private Transform playerModel, weapon;
	private Animator playerAnim;
    private bool isGrounded, isAttacking;

	private float h, v;
	private Vector3 moveDir;
	private float stepDelayA;
	public float stepDelay;

	private void Start()
	{
		playerModel = transform.GetChild(0);
		playerAnim = playerModel.GetComponent<Animator>();
		rb = GetComponent<Rigidbody>();
	}

    void Update()
    {
		// The clamp runs every frame, so health raised above maxHealth is cut back: health 120
		// with maxHealth 100 becomes 100.
		if (health >= maxHealth)
			health = maxHealth;

		CheckGround();

		if (!attack)
			attack = (Input.GetButtonDown("LMB") == true);

		if (!jump)
			jump = (Input.GetButtonDown("RMB") == true);
	}

	void FixedUpdate()
	{
		h = Input.GetAxis("Horizontal");
		v = Input.GetAxis("Vertical");

		moveDir = ((camera.forward * v) + (camera.right * h));
		// Normalizing makes diagonal input as strong as straight input: h = 1, v = 1 gives length
		// about 1.41 before and 1 after.
		moveDir = transform.TransformDirection(moveDir.normalized);

		if (!isGrounded)
			rb.AddForce((Vector3.down * gravity), ForceMode.Acceleration);

		Speed = isGrounded ? groundedSpeed : inAirSpeed;
		// With both axes at zero no force is added, and the body keeps whatever velocity physics
		// leaves it.
		if (h != 0 || v != 0)
		{
			rb.AddForce(moveDir * Speed);
		}
	}

	public void TakeDMG(float DMG)
	{
		health -= DMG;
	}

	void CheckGround()
	{
	}

	void PlayFootstepSound()
    {

    }

	void Die()
	{
	}
}
