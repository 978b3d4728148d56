using UnityEngine;

/// <summary>
/// Paddle that stores horizontal input in a public field.
/// </summary>
public class pongPlayer : MonoBehaviour {

	public float Speed;
	public float h;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate(){
		// Uses the smoothed axis, read each physics step.
		h = Input.GetAxis ("Horizontal");
	}

}
