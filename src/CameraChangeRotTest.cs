/*
 * Makes the object look at lookAt, which eases toward rotPoints[beat]. Each LMB press advances
 * beat by one, up to the last index.
 */
using UnityEngine;

public class CameraChangeRotTest : MonoBehaviour {
    public Transform[] rotPoints;
    public Transform lookAt;
    public int beat;

    private void Awake()
    {
        startPos();
    }
    void Update()
    {
        updateRot();
        transform.LookAt(lookAt);
        if (Input.GetButtonDown("LMB") && beat < rotPoints.Length - 1)
        {
            // beat indexes rotPoints, so it stops at the last point.
            beat++;
        }
    }
    void startPos()
    {
        lookAt.position = rotPoints[0].position;
    }
    void updateRot()
    {
        // Each frame moves 2 * deltaTime of the remaining gap, about 3.3% at 60 fps, so lookAt
        // slows as it nears the point.
        lookAt.position = Vector3.Lerp(lookAt.position,rotPoints[beat].position,2 * Time.deltaTime);
    }

}
