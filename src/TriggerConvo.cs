using UnityEngine;

/// <summary>
/// Has no behaviour yet, so it only marks the object it sits on.
/// </summary>
public class TriggerConvo : MonoBehaviour {

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

    }
}
