/*
 * Runs a game clock held in static hours and minutes, adding one minute each time fClock, fed by
 * frame time scaled by timeMult, reaches 1, and shows it in clockT as H:MM. Update derives
 * timeofDay bands from the hour, and getTime fades the sky material toward the band's colour.
 * Static storeTime and DayStarted let a reloaded scene resume from a stored time instead of
 * reinitialising, and restartDay clears that. instance exposes the last started clock to other
 * scripts, and timeScale picks the rate, which is slowed while PlayerS.inEvent is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ow_clock : MonoBehaviour
{
    public bool simplified;
    public clock.tod timeofDay;
    public clock.w weather;
    public clock.t timeScale;
    public bool timePause;
    public bool AMPM;
    public bool over10;
    public bool customTime;
    public int startingHour;
    /// <summary>
    /// Static, so the time outlives scene loads and can be set by static helpers such as
    /// changeTime; every ow_clock shares these.
    /// </summary>
    public static int hours, minutes;
    /// <summary>
    /// Snapshot written by storeTime and read back by Start when DayStarted is true.
    /// </summary>
    public static int storedH, storedM;
    /// <summary>
    /// Fractional-minute accumulator; addMin sets it back to 0, dropping any excess above 1.
    /// </summary>
    float fClock;
    /// <summary>
    /// Text placed between the colon and the minutes: "0" below 10, empty from 10 up.
    /// </summary>
    string zero;
    string none;
    /// <summary>
    /// Game minutes per real second, set from timeScale by setTimeRate; at 1.8 a minute passes
    /// about every 0.56 s.
    /// </summary>
    public float timeMult;
    public float colFadeMultiplier;
    public Text clockT;
    public GameObject sky;
    Renderer skyRender;
    public Texture[] skyTex;
    Material skyMat;
    public Color[] skyCol;
    public static ow_clock instance;
    /// <summary>
    /// Set by storeTime and cleared by restartDay; while true, Start restores storedH and storedM.
    /// </summary>
    public static bool DayStarted;
    // Use this for initialization
    void Start()
    {
        // In simplified mode no sky renderer is fetched, so skyRender stays null; getTime touches
        // it only when not simplified.
        if (!simplified)
        {
            if (sky == null)
            {
                sky = GameObject.Find("SKY");
            }
            skyRender = sky.GetComponent<Renderer>();
            skyMat = skyRender.material;
            // The renderer's material instance becomes the scene skybox, so later colour changes
            // through skyRender.material show on the skybox.
            RenderSettings.skybox = skyMat;
        }

       
        // Assigned before the early return below, so other scripts reach the clock on both the
        // resume and the fresh-start paths.
        instance = this;
        setTimeRate(timeScale);
        // Resuming a stored day: restore the time and skip getSky and the fClock, minutes and pad
        // resets below.
        if (DayStarted)
        {
            hours = storedH;
            minutes= storedM;
            return;
        }
        // Without customTime the hour keeps whatever the static already holds; only the minutes
        // are reset below.
        if (customTime)
        {
            setInitTime();
        }
        getSky();
        fClock = 0;
        minutes = 0;
        over10 = minutes > 9;
        zero = "0";
    }

    void setInitTime()
    {
        hours = startingHour;
    }

    /// <summary>
    /// Marks the day as started and snapshots the time, so the next ow_clock Start, for example
    /// after a scene load, resumes from it.
    /// </summary>
    public static void storeTime()
    {
        if (!DayStarted)
        {
            DayStarted = true;
        }
        storedH = hours;
        storedM = minutes;
    }

    /// <summary>
    /// After this, the next Start ignores the snapshot and initialises afresh.
    /// </summary>
    public static void restartDay()
    {
        if (DayStarted)
        {
            DayStarted = false;
        }
    }



    // Update is called once per frame
    void Update()
    {
        // Once hours is exactly 20 the minutes are forced to 0 each frame, so the clock holds at
        // 20:00 and the carry below never fires.
        if (hours == 20)
        {
            hours = 20;
            minutes = 0;
        }

        // During an event any non-zero scale runs at the o3 rate (0.33) without changing
        // timeScale; o0 stays stopped.
        if (PlayerS.inEvent)
        {
            if (timeScale != clock.t.o0)
            {
                setTimeRate(clock.t.o3);
            }
        }
        else
        {
            // Outside events the o1 and o2 rates are reapplied each frame, which restores them
            // after an event; with o3 or o2OLD, timeMult keeps its last value.
            if (timeScale == clock.t.o1)
            {
                setTimeRate(clock.t.o1);
            }
            if (timeScale == clock.t.o2)
            {
                
                setTimeRate(clock.t.o2);
            }
        }
        // Passed false, so only the sky colour is updated here; the hour-band logic runs in the
        // switch below.
        getTime(false);
        // Each band changes timeofDay only on minute 0 of one of its hours: after changeTime(13,
        // 30) it changes at 14:00, not at once. Hours 0–7 and 22–23 leave it unchanged.
        switch (hours)
        {
            case 8:
            case 9:
            case 10:
            case 11:
                // This band sets earlyMorning unless timeofDay is currently na.
                if (timeofDay != clock.tod.na)
                {
                    if (minutes == 0)
                    {
                        timeofDay = clock.tod.earlyMorning;
                    }
                }
                break;
            case 12:
            case 13:
            case 14:
            case 15:
                if (timeofDay != clock.tod.morning)
                {
                    if (minutes == 0)
                    {
                        timeofDay = clock.tod.morning;
                    }
                }
                break;
            case 16:
            case 17:
            case 18:
            case 19:
                if (timeofDay != clock.tod.afternoon)
                {
                    if (minutes == 0)
                    {
                        timeofDay = clock.tod.afternoon;
                    }
                }
                break;
            case 20:
                if (timeofDay != clock.tod.sunset)
                {
                    if (minutes == 0)
                    {
                        timeofDay = clock.tod.sunset;
                    }
                }
                break;
            case 21:
                if (timeofDay != clock.tod.dusk)
                {
                    if (minutes == 0)
                    {
                        timeofDay = clock.tod.dusk;
                    }
                }
                break;



        }
        // With this pad, 9:05 shows as "9:05" and 14:30 as "14:30"; hours are never padded.
        over10 = minutes > 9;

        if (over10)
        {
            zero = "";
        }

        if (!over10)
        {
            zero = "0";
        }

        clockT.text = hours + ":" + zero + minutes;

        // A paused clock still refreshes the text and timeofDay above; only the advance below is
        // skipped.
        if (timePause)
        {
            return;
        }

        // At timeMult 1 and 60 fps, about 60 frames add one minute.
        fClock = fClock + Time.deltaTime * timeMult;
        if (fClock >= 1)
        {

            addMin();

        }
        // Carries at most one hour per frame, so a large addTime is normalised over several
        // frames.
        if (minutes > 59)
        {
            addHour();
        }
        // Wraps past midnight: 24 becomes 0.
        if (hours > 23)
        {
            hours = 0;
        }

    }

    void addMin()
    {
        minutes = minutes + 1;
        fClock = 0;
    }

    /// <summary>
    /// From hour 19 onward the clock text turns red. Nothing turns it back.
    /// </summary>
    void addHour()
    {
        // Minutes past the hour carry over.
        minutes = minutes - 60;
        hours = hours + 1;
        if (hours >= 19)
        {
            clockT.color = Color.red;
        }
    }

    /// <summary>
    /// Adds without range checks; Update's carry and wrap normalise the result, so 10:50 plus (1,
    /// 20) is 11:70 and becomes 12:10 on the next Update.
    /// </summary>
    public void addTime(int h, int min)
    {
        minutes += min;
        hours += h;
    }

    /// <summary>
    /// With start true it first derives the band from the hour as Update does, then sets hours to
    /// the first hour of the current timeofDay (6, 9, 12, 18 or 21) and snaps the sky colour; with
    /// false it only moves the sky colour toward the current band.
    /// </summary>
    public void getTime(bool start)
    {
        if (start)
        {
            switch (hours)
            {
                case 8:
                case 9:
                case 10:
                case 11:
                    if (timeofDay != clock.tod.na)
                    {
                        if (minutes == 0)
                        {
                            timeofDay = clock.tod.earlyMorning;
                        }
                    }
                    break;
                case 12:
                case 13:
                case 14:
                case 15:
                    if (timeofDay != clock.tod.morning)
                    {
                        if (minutes == 0)
                        {
                            timeofDay = clock.tod.morning;
                        }
                    }
                    break;
                case 16:
                case 17:
                case 18:
                case 19:
                    if (timeofDay != clock.tod.afternoon)
                    {
                        if (minutes == 0)
                        {
                            timeofDay = clock.tod.afternoon;
                        }
                    }
                    break;
                case 20:
                    if (timeofDay != clock.tod.sunset)
                    {
                        if (minutes == 0)
                        {
                            timeofDay = clock.tod.sunset;
                        }
                    }
                    break;
                case 21:
                    if (timeofDay != clock.tod.dusk)
                    {
                        if (minutes == 0)
                        {
                            timeofDay = clock.tod.dusk;
                        }
                    }
                    break;



            }
        }
        // skyCol needs at least five entries, indexed by band from earlyMorning at 0 to dusk at 4.
        if (!simplified)
        {
            switch (timeofDay)
            {
                case clock.tod.earlyMorning:
                    if (start)
                    {
                        hours = 6;
                        skyRender.material.color = skyCol[0];
                    }
                    // earlyMorning snaps straight to its colour; the other bands fade.
                    skyRender.material.color = skyCol[0];
                    break;
                case clock.tod.morning:
                    if (start)
                    {
                        hours = 9;
                        skyRender.material.color = skyCol[1];
                    }
                    // Lerp covers a fraction colFadeMultiplier * deltaTime of the remaining gap
                    // each frame; at 0.5 and 0.02 s that is 1%, so the fade slows as it nears the
                    // target.
                    skyRender.material.color = Color.Lerp(skyRender.material.color, skyCol[1], colFadeMultiplier * Time.deltaTime);
                    break;
                case clock.tod.afternoon:
                    if (start)
                    {
                        hours = 12;
                        skyRender.material.color = skyCol[2];
                    }
                    skyRender.material.color = Color.Lerp(skyRender.material.color, skyCol[2], colFadeMultiplier * Time.deltaTime);
                    break;
                case clock.tod.sunset:
                    if (start)
                    {
                        hours = 18;
                        skyRender.material.color = skyCol[3];
                    }
                    skyRender.material.color = Color.Lerp(skyRender.material.color, skyCol[3], colFadeMultiplier * Time.deltaTime);
                    break;
                case clock.tod.dusk:
                    if (start)
                    {
                        hours = 21;
                        skyRender.material.color = skyCol[4];
                    }
                    skyRender.material.color = Color.Lerp(skyRender.material.color, skyCol[4], colFadeMultiplier * Time.deltaTime);
                    Debug.Log("dusk");
                    break;
            }
        }
    }

    /// <summary>
    /// Toggles the whole clockT GameObject; the clock keeps running while it is hidden.
    /// </summary>
    public void hideTimer()
    {
        clockT.gameObject.SetActive(false);
    }

    public void showTimer()
    {
        clockT.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only logs a message for each weather value; no sky change is made here.
    /// </summary>
    public void getSky()
    {
        switch (weather)
        {
            case clock.w.cloudsHeavy:
                Debug.Log("heavy clouds");
                break;
            case clock.w.overCast:
                Debug.Log("overcast");

                break;
            case clock.w.minClouds:
                Debug.Log("overcast");
                break;
            case clock.w.clear:
                Debug.Log("clear");
                break;
            case clock.w.winter:
                Debug.Log("winter");
                break;
        }
    }

    /// <summary>
    /// Sets the time directly with no range check; timeofDay changes only at the next minute-0 hour
    /// boundary.
    /// </summary>
    public static void changeTime(int h, int m)
    {
        hours = h;
        minutes = m;
    }

    /// <summary>
    /// Maps a scale to timeMult; a scale without a case leaves timeMult unchanged.
    /// </summary>
    public void setTimeRate(clock.t tScale)
    {
        switch (tScale)
        {
            case clock.t.o1:
                timeMult = 1;
                break;
            case clock.t.o2:
                timeMult = 1.8f;
                break;
            case clock.t.o3:
                timeMult = 0.33f;
                break;
            case clock.t.o0:
                timeMult = 0;
                break;
            case clock.t.o2OLD:
                timeMult = 2.1f;
                break;
            
        }
    }
}
