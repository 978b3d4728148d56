/*
 * Returns from minigames to the overworld while advancing game state. returnToOWS2 pays a fixed
 * 750, stores the clock, sets its rate, and picks the next scene from the mission flags, the day
 * and the hour. returnToOWS3 adds clock time, then checks the cash quota for the day: 10000, or
 * 5000 on day 2. It resets cash to 0 whenever the day ends. Scene names come from jMetaCont or
 * mgMetaCont.
 */
using UnityEngine;

public class mef : MonoBehaviour
{

    /// <summary>
    /// The cash and clock updates happen before any scene choice, so they apply on every path.
    /// </summary>
    public void returnToOWS2()
    {
        vars.addCash(750);
        ow_clock.storeTime();
        ow_clock.instance.setTimeRate(clock.t.o2);
        soundManager.instance.playHStartSting();
        // When all three missions are done this is the only transition.
        if (daySetter.mission1 == 1 && daySetter.mission2 == 1 && daySetter.mission3 == 1)
        {
            transition.instance.sLongTransitionNextScene("h2s09");
            return;
        }
        if (daySetter.day != 2)
        {
            // Outside day 2, only an hour of exactly 20 ends the day; every other hour goes back
            // to the overworld scene.
            if (ow_clock.hours == 20)
            {
                ow_clock.restartDay();
                transition.instance.sLongTransitionNextScene(jMetaCont.instance.nextDayScene);
            }
            else
            {
                transition.instance.sTransNXSCN(jMetaCont.instance.owScene);
            }
        }
        else
        {
            // On day 2, any hour from 16 onward ends the day; restartDay runs before the long
            // transition.
            if (ow_clock.hours >= 16)
            {
                if (daySetter.mission1 == 1 && daySetter.mission2 == 1 && daySetter.mission3 == 1)
                {
                    ow_clock.restartDay();
                    transition.instance.sLongTransitionNextScene(jMetaCont.instance.nextDayScene);
                }
                else
                {
                    ow_clock.restartDay();
                    transition.instance.sLongTransitionNextScene("h2s09b");
                }
            }
            else
            {
                transition.instance.sTransNXSCN(jMetaCont.instance.owScene);
            }
        }

    }

    /// <summary>
    /// PlayerS.inEvent is cleared and the time is stored before deciding, so the stored clock
    /// includes the added time.
    /// </summary>
    public void returnToOWS3()
    {
        ow_clock.instance.addTime(1, 0);
        ow_clock.storeTime();
        PlayerS.inEvent = false;

        // From hour 20 on, the day ends either way: meeting the quota leads to nextDayScene, and
        // missing it leads to failScene. Cash is reset to 0 in both cases.
        if (ow_clock.hours >= 20)
        {
            if (daySetter.day != 2)
            {
                // Example: with 7000 cash at hour 20, day 0 leads to failScene, while day 2 (quota
                // 5000) leads to nextDayScene.
                if (vars.cash >= 10000)
                {
                    ow_clock.restartDay();
                    vars.cash = 0;
                    transition.instance.sLongTransitionNextScene(mgMetaCont.instance.nextDayScene);
                }
                else
                {
                    ow_clock.restartDay();
                    vars.cash = 0;
                    transition.instance.sLongTransitionNextScene(mgMetaCont.instance.failScene);
                }
            }
            else
            {
                if (vars.cash >= 5000)
                {
                    ow_clock.restartDay();
                    vars.cash = 0;
                    transition.instance.sLongTransitionNextScene(mgMetaCont.instance.nextDayScene);
                }
                else
                {
                    ow_clock.restartDay();
                    vars.cash = 0;
                    transition.instance.sLongTransitionNextScene(mgMetaCont.instance.failScene);
                }
            }
        }
        else
        {
            // Before hour 20, meeting the quota ends the day early. Otherwise the player returns
            // to owScene with no restart, and cash is kept.
            if (daySetter.day != 2)
            {
                if (vars.cash >= 10000)
                {
                    ow_clock.restartDay();
                    vars.cash = 0;
                    transition.instance.sLongTransitionNextScene(mgMetaCont.instance.nextDayScene);
                }
                else
                {
                    transition.instance.sTransNXSCN(mgMetaCont.instance.owScene);
                }
            }
            else
            {
                
                if (vars.cash >= 5000)
                {
                    ow_clock.restartDay();
                    vars.cash = 0;
                    transition.instance.sLongTransitionNextScene(mgMetaCont.instance.nextDayScene);
                }
                else
                {
                    transition.instance.sTransNXSCN(mgMetaCont.instance.owScene);
                }

            }
        }
        // The sting is played after the transition has been requested.
        soundManager.instance.playHStartSting();
    }
}
