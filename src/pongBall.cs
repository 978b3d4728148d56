using UnityEngine;

/// <summary>
/// Ball behaviour with empty lifecycle methods.
/// </summary>
public class pongBall : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
