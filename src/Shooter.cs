using UnityEngine;

/// <summary>
/// Moves a CharacterController from raw input and spawns ShootObj while the fire button is held.
/// </summary>
public class Shooter : MonoBehaviour {

	public float Speed;
	public float health;
	float OverallSpeed;
	float nullSpeed;
	public float rotSpeed;

	CharacterController CC;

	public Transform shootPoint;
	public Transform ShootObj;

	float h;
	float v;
	Vector3 move;



	// Use this for initialization
	void Start () {
		CC = GetComponent <CharacterController> ();
		OverallSpeed = Speed;
	}
	
	// Update is called once per frame
	void Update () {


	}

	void FixedUpdate (){

		// Raw axes skip smoothing, so h and v are only -1, 0 or 1.
		h = Input.GetAxisRaw ("Horizontal");
		v = Input.GetAxisRaw ("Vertical");

		// Holding fire spawns one ShootObj every physics step and sets Speed to nullSpeed, which
		// defaults to zero; releasing it puts the starting speed back.
		if (Input.GetButton ("LMB")) {
			Shoot ();
			Speed = nullSpeed;
		} else {
			Speed = OverallSpeed;
		}
		// CharacterController.Move takes a displacement, so each fixed step moves Speed units per
		// full axis with no deltaTime scaling.
		move = transform.forward * v * Speed + transform.right * h * Speed;
		CC.Move(move);

	}



	void Shoot (){
		// Spawned shots are parented to this object, so they move and rotate with it.
		Instantiate (ShootObj, shootPoint.position, shootPoint.rotation, transform);
	}



}
