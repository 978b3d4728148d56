using UnityEngine;

public class Simple3D_Camera : MonoBehaviour {
    public Transform target;
    Vector3 offset;

	// Use this for initialization
	void Start () {
        // The offset is taken once in world space, so the camera follows the target's position but
        // not its rotation.
        offset = transform.position - target.position;
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = target.position + offset;
	}
}
