/*
 * Swings a door between its starting rotation and one turned 90 degrees about Y, scaled by
 * directionMultiplier. Awake clamps that multiplier to -1..1 before Start uses it. openDoor and
 * close only set a flag, and Update eases toward the chosen rotation every frame.
 */
using UnityEngine;

public class doorRot : MonoBehaviour
{

    public float rotSpeed, directionMultiplier;
    public bool open;

    public Quaternion newRot, oldRot;

    AudioSource aud;

    public AudioClip openS, closeS;

    void Awake()
    {
        aud = GetComponent<AudioSource>();

        if(directionMultiplier > 1)
        {
            directionMultiplier = 1;
        }

        if(directionMultiplier < -1)
        {
            directionMultiplier = -1;
        }
    }


    // Start is called before the first frame update
    void Start()
    {
        
        oldRot = transform.rotation;
        // For example, a starting yaw of 30 with multiplier -1 gives an open yaw of -60, and a
        // multiplier of 0.5 turns only 45 degrees.
        newRot = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + (90) * directionMultiplier, transform.eulerAngles.z);

    }

    // Update is called once per frame
    void Update()
    {
        if(open == true)
        {
            // Slerp with t = rotSpeed * deltaTime covers a fixed fraction of the remaining angle
            // each frame, so the door slows near its target instead of finishing at a set time.
            transform.rotation = Quaternion.Slerp(transform.rotation, newRot, rotSpeed * Time.deltaTime);
        }else if(open == false)        {
            transform.rotation = Quaternion.Slerp(transform.rotation, oldRot, rotSpeed * Time.deltaTime);
        }     
    }

    public void openDoor()
    {
        open = true;
    }

    public void close()
    {
        open = false;
    }
}
