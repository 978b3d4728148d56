using UnityEngine;

public class CamMatch : MonoBehaviour {
    public Transform cam;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Copies only the world rotation on each frame; position is left alone.
        this.transform.rotation = cam.rotation;
	}
}
