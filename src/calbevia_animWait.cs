/*
 * startAnim hides playerCam, shows the given cam and starts a wait with waitTime 1. Update clears
 * isWaiting once waitTime is below zero.
 */
using UnityEngine;

public class calbevia_animWait : MonoBehaviour {
    public bool isWaiting;
    public float waitTime = 1;
    public GameObject playerCam;

    // Use this for initialization
    void Start () {
    }
    // Update is called once per frame
    void Update () {
        if (isWaiting == true)
        {
            if (waitTime < 0)
            {
                isWaiting = false;
            }
        }
	}
    public void startAnim(Animator anim, GameObject cam,Transform newCamPos)
    {
        // Each call resets waitTime and isWaiting, so a second call restarts the wait.
        waitTime = 1;
        isWaiting = true;
        playerCam.SetActive(false);
        cam.SetActive(true);
    }
}
