using UnityEngine;

/// <summary>
/// Falling key with a random direction and speed.
/// </summary>
public class keyObject : MonoBehaviour {

	int direction;
	float speed;

	[Header("Speed Variables")]

	public float speedMin;
	public float speedMax;

	[Header("Materials")]
	public Material[] directionMat;

	Renderer renderer;

	// Use this for initialization
	void Start () {

		renderer = GetComponent <Renderer> ();

		// The integer overload excludes the max, so direction is 0, 1 or 2.
		direction = Random.Range (0, 3);
		speed = Random.Range (speedMin, speedMax);

	}

	// Update is called once per frame
	void Update () {
		
	}
}
