/*
 * Rotates the pen about its local Z axis from horizontal input at penSpeed degrees per second;
 * changeRot adds a random offset, both on Awake and after each score.
 */
using UnityEngine;

public class rot_pen : MonoBehaviour
{

    public float penSpeed;
    public float X;

    public static rot_pen instance;

    public void Awake()
    {
        instance = this;
        changeRot();
    }
    // Update is called once per frame
    void Update()
    {
        X = Input.GetAxisRaw("Horizontal");

        // Example: with penSpeed 90 and right held (X = 1), the pen turns 90° per second. This
        // stops while paused, because Time.deltaTime is 0.
        transform.Rotate(0, 0, X * penSpeed * Time.deltaTime, Space.Self);
            

    }

    public void changeRot()
    {
        // The random angle is added to the current rotation rather than set as an absolute value.
        float r = Random.Range(0.0f, 360.0f);
        transform.Rotate(0, 0, r, Space.Self);
    }
}
