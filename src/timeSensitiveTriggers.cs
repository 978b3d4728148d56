/*
 * Keeps ACTOR active only while the clock's timeofDay equals TOD_AREA, calling SetActive only when
 * the state differs; ow_clock.instance must be set before its first Update.
 */
using UnityEngine;

public class timeSensitiveTriggers : MonoBehaviour
{
    public clock.tod TOD_AREA;
    public bool isDisabled;
    int timeIndex;
    int prevIndex;
    public GameObject ACTOR;


    void Update()
    {
        if (ow_clock.instance.timeofDay == TOD_AREA)
        {
            if(!ACTOR.activeInHierarchy)
            {
                ACTOR.SetActive(true);
            }
        }
        else
        {
            if(ACTOR.activeInHierarchy)
            {
                ACTOR.SetActive(false);
            }
        }
    }
}
