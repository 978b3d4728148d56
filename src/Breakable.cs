using UnityEngine;

/// <summary>
/// Object that destroys itself once health reaches zero.
/// </summary>
public class Breakable : MonoBehaviour {

	public float health;
	public GameObject destruction;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so destruction happens in the first frame health is at or below
		// zero.
		if (health <= 0){
			Destroy (gameObject);
		}
	}

	public void TakeDamage (float dmg){

	}
}
