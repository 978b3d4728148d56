using UnityEngine;

/// <summary>
/// Casts a ray from the main camera through the mouse when fire is pressed.
/// </summary>
public class shooter1 : MonoBehaviour {

	Camera camera;


	// Use this for initialization
	void Start () {
		camera = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
	 if (Input.GetButtonDown ("LMB")){
			Fire ();
		}
	}

	void Fire (){
		RaycastHit hit;
		// The ray has no length limit and uses the default layer mask.
		Ray ray = camera.ScreenPointToRay (Input.mousePosition);

		if (Physics.Raycast (ray, out hit)){
			hit.transform.CompareTag ("Enemy");
		}

	}

}
