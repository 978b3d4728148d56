/*
 * Opens and closes a door through the Open bool of the first child's Animator. Entering the
 * trigger sets the bool and leaving it clears the bool.
 */
using UnityEngine;

public class Door : MonoBehaviour {
    Transform doorObject;
    Animator doorAnimator;
    bool open;
	void Start ()
    {
        doorObject = transform.GetChild(0);
        doorAnimator = doorObject.GetComponent<Animator>();
        open = false;
    }
	void Update ()
    {
        doorAnimator.SetBool("Open",open);
	}
    void OnTriggerEnter()
    {
        open = true;
    }
    void OnTriggerExit()
    {
        open = false;
    }
}
