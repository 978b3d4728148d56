/*
 * Moves ACTOR between the loc slots as the clock's time of day changes. updateIndex maps timeofDay
 * to a current slot and a previous slot. Update uses the current slot while the first child's
 * renderer is not visible to any camera, and the previous slot while it is.
 */
using UnityEngine;

public class timeSwitchChars : MonoBehaviour
{
    public Renderer rend;
    public bool isDisabled;
    int timeIndex;
    int prevIndex;
    public Transform ACTOR;
    public Transform[] loc;
    public float safeSwapDistance;
    public float safeSwapAngle;
    // Start is called before the first frame update
    void Start()
    {
        rend = transform.GetChild(0).GetComponent<Renderer>();
        // timeIndex is still 0 here, so ACTOR starts at loc[0] whatever the time.
        ACTOR.position = loc[timeIndex].position;
        ACTOR.rotation = loc[timeIndex].rotation;
    }

    // Update is called once per frame
    void Update()
    {
        updateIndex();
        if (!rend.isVisible)
        {
            // The move happens when the position or the rotation differs from the target.
            if (ACTOR.position != loc[timeIndex].position || ACTOR.rotation != loc[timeIndex].rotation)
            {
                ACTOR.position = loc[timeIndex].position;
                ACTOR.rotation = loc[timeIndex].rotation;
            }
        }
        else
        {
            // While visible, ACTOR is put back at the previous slot; in the afternoon it sits at
            // loc[1] when seen and at loc[2] when not.
            if (ACTOR.position != loc[prevIndex].position || ACTOR.rotation != loc[prevIndex].rotation)
            {
                ACTOR.position = loc[prevIndex].position;
                ACTOR.rotation = loc[prevIndex].rotation;
            }
        }
    }

    /// <summary>
    /// Pairs are earlyMorning (0,0), morning (1,0), afternoon (2,1), sunset (3,2) and dusk (4,3),
    /// so loc needs five entries; other values leave both indices as they are, and each early
    /// return only skips rewriting values already set.
    /// </summary>
    void updateIndex()
    {
        switch (ow_clock.instance.timeofDay)
        {
            case clock.tod.earlyMorning:
                if (timeIndex == 0 && prevIndex == 0)
                {
                    return;
                }
                timeIndex = 0;
                prevIndex = 0;
                break;
            case clock.tod.morning:
                if (timeIndex == 1 && prevIndex == 0)
                {
                    return;
                }
                timeIndex = 1;
                prevIndex = 0;
                break;
            case clock.tod.afternoon:
                if (timeIndex == 2 && prevIndex == 1)
                {
                    return;
                }
                timeIndex = 2;
                prevIndex = 1;
                break;
            case clock.tod.sunset:
                if (timeIndex == 3 && prevIndex == 2)
                {
                    return;
                }
                timeIndex = 3;
                prevIndex = 2;
                break;
            case clock.tod.dusk:
                if (timeIndex == 4 && prevIndex == 3)
                {
                    return;
                }

                timeIndex = 4;
                prevIndex = 3;
                break;
        }
    }
}
