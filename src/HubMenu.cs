using UnityEngine;

/// <summary>
/// Steps through camera points with vertical input, rate limited by menuDelay.
/// </summary>
public class HubMenu : MonoBehaviour
{
    public static int menuInt;
    public int maxInt;

    public Transform camera;

    public Transform[] cameraPoints;
    public float camSpeed;

    float initialD;
    public float delay;

    public float menuDelay;

    // Start is called before the first frame update
    void Start()
    {
        initialD = delay;
        menuInt = 0;
        camera.position = cameraPoints[menuInt].position;
        camera.rotation = cameraPoints[menuInt].rotation;
    }

    // Update is called once per frame
    void Update()
    {
        //Determines Delay Degree
      if(initialD >= 0f)
        {
            // Counts the cooldown down, then clamps it at zero so input is accepted again.
            initialD -= Time.deltaTime;
        }
        //Determines Whether the Camera Has Space Reengage With Movement
        if(initialD <= 0f)
        {
            initialD = 0f;
        }



        //Moves the Menu Up and Down
        if (Input.GetAxisRaw("Vertical")> 0f)
        {
            //Moving Up in the Menu
            if (initialD <=0f)
            {
                // menuInt stays within 0..maxInt, the last camera point.
                menuInt = Mathf.Min(menuInt + 1, maxInt);
                initialD = menuDelay;
            }
        }

        if (Input.GetAxisRaw("Vertical") < 0f)
        {
            //Moving Down in the Menu
            if (initialD <= 0f)
            {
                menuInt = Mathf.Max(menuInt - 1, 0);
                initialD = menuDelay;
            }
        }

        UpdateCamera();
    }

    private void UpdateCamera()
    {
        // Lerp with a per-frame factor eases toward the point; camSpeed 5 at 60 fps covers about
        // 8% of the gap each frame.
        camera.position = Vector3.Lerp(camera.position, cameraPoints[menuInt].position, camSpeed * Time.deltaTime);
        camera.rotation = Quaternion.Slerp(camera.rotation, cameraPoints[menuInt].rotation, camSpeed * Time.deltaTime);
    }
}
