using UnityEngine;

public class IntTransitionAnimation : MonoBehaviour {
    public int SceneInt;
    Animator CamAnimator;
	// Use this for initialization
	void Start () {
        CamAnimator = GetComponent<Animator>();
        SceneInt = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("Fire1"))
        {
            SceneInt++;
        }
        // Sent every frame with no upper bound; the controller's transitions decide what each
        // value plays.
        CamAnimator.SetInteger("States", SceneInt);
	}
}
