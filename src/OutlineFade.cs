/*
 * Fades an outline in when this object is within distToEnd of the camera object, and fades it out
 * beyond that distance. Each frame, Update writes the current alpha into "_OutlineColor" on the
 * materials at matID[0] and matID[1], so matID needs at least two entries. It then moves the alpha
 * toward 1 or 0 at changeSpeed per second.
 */
using UnityEngine;

public class OutlineFade : MonoBehaviour
{
    SkinnedMeshRenderer render;
    public float distToEnd;
    public GameObject cameras;

    public int[] matID;

    float outlineAlpha;
    public float changeSpeed;

    float dist1;
    // Start is called before the first frame update
    void Start()
    {

        render = GetComponent<SkinnedMeshRenderer>();
        if (cameras == null)
        {
            // Used only when no camera object was assigned in the Inspector.
            cameras = GameObject.Find("CAM");
        }
    }

    // Update is called once per frame
    void Update()
    {
        dist1 = Vector3.Distance(transform.position, cameras.transform.position);

        Color fadeColor = new Color(0.1f, 0.1f, 0.1f, outlineAlpha);
        render.materials[matID[0]].SetColor("_OutlineColor", fadeColor);
        render.materials[matID[1]].SetColor("_OutlineColor", fadeColor);
        if(Vector3.Distance(transform.position,cameras.transform.position) > distToEnd)
        {
            // The bound is checked before the step, so alpha can overshoot 0 or 1 by one frame's
            // step.
            if(outlineAlpha >= 0)
            {
                outlineAlpha -= (changeSpeed * Time.deltaTime);
            }
        }
        else
        {
            if(outlineAlpha <= 1)
            {
                outlineAlpha += (changeSpeed * Time.deltaTime);
            }
        }
    }

    void FixedUpdate()
    {
        
    }


}
