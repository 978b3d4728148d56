using UnityEngine;

/// <summary>
/// Component with a single letter count field.
/// </summary>
public class GSelect : MonoBehaviour {

	public int letters;

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
