/*
 * Exposes two methods that set isDone on the MoveCamAnim of the object named
 * AnimationCamController, which changes which mouse button that script answers.
 */
using UnityEngine;

public class CamSwitchAnimation : MonoBehaviour {
    public GameObject controller;
    public MoveCamAnim a;

    private void Awake()
    {
        controller = GameObject.Find("AnimationCamController");
        a = controller.GetComponent<MoveCamAnim>();
    }
    public void SwitchCam()
    {
        a.isDone = true;
    }
    public void SwitchCam2()
    {
        a.isDone = false;
    }
}
