using UnityEngine;

/// <summary>
/// Lawn mower mode that currently only reads input.
/// </summary>
public class LawnMowerGame : MonoBehaviour {

	public int maxInt;

	public Transform player;

	public Transform playmodel;
	Animator anim;

	float h;
	float v;

	// Use this for initialization
	void Start () {
		anim = playmodel.GetComponent <Animator> ();
	}

	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate (){

		// Input is read each physics step but not applied.
		h = Input.GetAxis ("Horizontal");
		v = Input.GetAxis ("Vertical");

	}
}
