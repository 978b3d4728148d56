using UnityEngine;

/// <summary>
/// Controller with empty lifecycle methods.
/// </summary>
public class Date2Controller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
