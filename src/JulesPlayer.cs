using UnityEngine;

/// <summary>
/// Player component with empty lifecycle methods.
/// </summary>
public class JulesPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
