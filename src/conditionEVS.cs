/*
 * At Start, chooses which of two EventStarter objects starts its next event, if either does. With
 * s3 set, the choice depends on daySetter's static day and on vars.cash, and earlier days need
 * more cash for altEVS. Without s3, mainEVS starts only when all three saved objective flags equal
 * 1.
 */
using UnityEngine;

public class conditionEVS : MonoBehaviour
{
    public bool s3;

    public EventStarter mainEVS; //start on Sch 3
    public EventStarter altEVS;
    int obj1fin;
    int obj2fin;
    int obj3fin;

    // Start is called before the first frame update
    void Start()
    {
        if (s3 == true)
        {
            // On day 1, 30000 or more starts altEVS and 10000 to 29999 starts mainEVS. On day 2,
            // altEVS needs only 20000, so 25000 starts mainEVS on day 1 but altEVS on day 2.
            switch (daySetter.day)
            {
                case 1:
                    if (vars.cash >= 30000)
                    {
                        altEVS.StartNextEvent();
                    }
                    else if (vars.cash >= 10000)
                    {
                        mainEVS.StartNextEvent();
                    }
                    break;
                case 2:
                    if (vars.cash >= 20000)
                    {
                        altEVS.StartNextEvent();
                    }
                    else if (vars.cash >= 10000)
                    {
                        mainEVS.StartNextEvent();
                    }
                    break;
                // Day 3 has no altEVS branch, and 5000 is enough for mainEVS.
                case 3:
                    if (vars.cash >= 5000)
                    {
                        mainEVS.StartNextEvent();
                    }
                    break;
                // Any other day starts neither event.
                default:
                    break;
            }
        }
        else
        {
            // These are the same prefs keys that daySetter reads for mission1 to mission3.
            obj1fin = PlayerPrefs.GetInt("o1f", 0);
            obj2fin = PlayerPrefs.GetInt("o2f", 0);
            obj3fin = PlayerPrefs.GetInt("o3f", 0);

            if(obj1fin == 1 && obj2fin == 1 && obj3fin == 1)
            {
                mainEVS.StartNextEvent();
            }
        }
        
    }
}
