using UnityEngine;

/// <summary>
/// Component with empty lifecycle methods.
/// </summary>
public class PickUpObjects : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void Interact (){

	}
}
