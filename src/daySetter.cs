/*
 * In Awake, loads the three mission flags from PlayerPrefs into statics, sets the static day and
 * instance, and marks finished missions in the UI. A flag that already equals 1 in its static is
 * kept and not reread. Each finished mission has its text object hidden and its icon swapped to
 * the finished sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class daySetter : MonoBehaviour
{
    public bool endDay;
    public static daySetter instance;

    public int dayStart;
    public static int day;

    public static int mission1;
    public static int mission2;
    public static int mission3;

    public GameObject m1T;
    public GameObject m2T;
    public GameObject m3T;

    public Image m1I;
    public Image m2I;
    public Image m3I;
    public Sprite finished;

    private void Awake()
    {
        if(mission1 != 1)
        {
            mission1 = PlayerPrefs.GetInt("o1f");
        }
        if (mission2 != 1)
        {
            mission2 = PlayerPrefs.GetInt("o2f");
        }
        if (mission3 != 1)
        {
            mission3 = PlayerPrefs.GetInt("o3f", 0);
        }

        // An end-of-day object calls ow_clock.restartDay and returns early, leaving instance, day
        // and the mission UI untouched.
        if (endDay == true)
        {
            ow_clock.restartDay();
            return;
        }
        else
        {
            // day takes dayStart only while the clock's day has not started, so later scene loads
            // keep the running day.
            if(ow_clock.DayStarted == false)
            {
                day = dayStart;
            }
            instance = this;
        }

        Debug.Log("" + day);

        if(mission1 == 1)
        {
            m1T.SetActive(false);
            m1I.sprite = finished;
        }

        if (mission2 == 1)
        {
            m2T.SetActive(false);
            m2I.sprite = finished;
        }

        if (mission3 == 1)
        {
            m3T.SetActive(false);
            m3I.sprite = finished;
        }
    }
}
