using UnityEngine;

/// <summary>
/// Spins the object at the given degrees per second on each enabled local axis.
/// </summary>
public class fn_rotate : MonoBehaviour
{
    public float speedX = 1;
    public float speedY = 1;
    public float speedZ = 1;

    public bool rotX;
    public bool rotY;
    public bool rotZ;
    // Start is called before the first frame update
    void Start()
    {
        // Disabled axes are zeroed once here, so enabling a flag later has no effect.
        if (!rotX) {speedX = 0 ;}
        if (!rotY) {speedY = 0 ;}
        if (!rotZ) {speedZ = 0 ;}
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(speedX * Time.deltaTime, speedY * Time.deltaTime, speedZ * Time.deltaTime, Space.Self);
    }
}
