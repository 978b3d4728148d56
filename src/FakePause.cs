using UnityEngine;

/// <summary>
/// Plays a pause animation without stopping game time.
/// </summary>
public class FakePause : MonoBehaviour {

	public Transform UI_pause;
	Animator animator;

	// Use this for initialization
	void Start () {
		animator = UI_pause.GetComponent <Animator> ();
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetButtonDown ("ESC")) {
			// Time.timeScale is left unchanged, so the game keeps running.
			animator.SetTrigger ("Pause");
		}
	}
}
