/*
 * Drives the Move bool on the Animator of the object named CAMERA. LMB sets it while isDone is
 * false, and RMB clears it while isDone is true.
 */
using UnityEngine;

public class MoveCamAnim : MonoBehaviour
{
    GameObject cam;
    Animator anim1;
    public bool isDone;
    [SerializeField]
    bool StartAnim;
	// Use this for initialization
    void Start()
    {
        cam = GameObject.Find("CAMERA");
        anim1 = cam.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isDone==false && Input.GetButtonDown("LMB"))
        {
            StartAnim = true;
        }
        else if (isDone==true && Input.GetButtonDown("RMB"))
        {
            StartAnim = false;
        }
        // StartAnim holds its last value between clicks, and this line sends it every frame.
        anim1.SetBool("Move", StartAnim);

    }
}
