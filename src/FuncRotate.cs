using UnityEngine;

/// <summary>
/// Spins the object about one local axis at rotSpeed degrees per second.
/// </summary>
public class FuncRotate : MonoBehaviour
{

    public enum orient {x,y,z};
    public orient ORIENTATION;
    public float rotSpeed, orientDir;

    public float xd;
    public float yd;
    public float zd;

    /// <summary>
    /// orientDir is clamped to -1 to 1, so it sets direction and can only scale the speed down.
    /// </summary>
    void Awake()
    {
        if(orientDir > 1)
        {
            orientDir = 1;
        }

        if(orientDir < -1)
        {
            orientDir = -1;
        }
    }

    // Update is called once per frame
    void Update()
    {

         // The angles are read back when the rotation was changed from elsewhere, so those changes
         // carry over; otherwise they keep counting, past 90 degrees too. For example, a speed of 90
         // with a direction of -1 over 0.5 s moves 45 degrees backwards.
         if (transform.localRotation != Quaternion.Euler(xd, yd, zd))
         {
             xd = transform.localEulerAngles.x;
             yd = transform.localEulerAngles.y;
             zd = transform.localEulerAngles.z;
         }


        switch(ORIENTATION)
        {
            case(orient.x):
            xd += rotSpeed * orientDir * Time.deltaTime;
            break;

            case(orient.y):
            yd += rotSpeed * orientDir * Time.deltaTime;
            break;

            case(orient.z):
            zd += rotSpeed * orientDir * Time.deltaTime;
            break;

            default:
            break;
        }

        var rot = Quaternion.Euler(xd, yd, zd);
        transform.localRotation = rot;
    }

}
