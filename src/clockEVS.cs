/*
 * Fires a one-shot event when the game clock reaches hour m and minute s. Awake publishes the
 * instance, and Start swaps to finalAud if the hour is already 19 or later. At the matching time
 * it either swaps the music and sets startedEvent, or it restarts the day if asked and starts
 * nextEvent directly or through a transition. In mission or cash mode it instead chooses between
 * nextEvent and nextEventBad, and then it destroys its own object.
 */
using UnityEngine;

public class clockEVS : MonoBehaviour
{
    public int segMode; //0 = None, 1 = Investigations, 2 = Cash
    public enum wtdNext{newScene, nextEvent, transition};
    public wtdNext wtd;

    public EventStarter nextEvent, nextEventBad;

    public bool is3DEvnt;

    // edit the hour that will trigger events
    public int m, s; 

    public static clockEVS instance;

    public bool startedEvent;

    public bool endsDay, isMusic;

    public AudioClip finalAud;


    public void Awake()
    {
        instance = this;
    }

    public void Start()
    {
        if(ow_clock.hours >= 19)
        {
            musicManager.instance.chMusic(finalAud);
        }
    }

    private int m1, m2, m3;
    // Update is called once per frame
    void Update()
    {

        // Both values must match the clock exactly, so the check can succeed only during the clock
        // minute that equals s.
        if(m == ow_clock.hours && s == ow_clock.minutes && startedEvent == false)
        {
            if(isMusic)
            {
                musicManager.instance.startSwap(finalAud);
                startedEvent = true;
            }else{

            if(endsDay)
            {
            ow_clock.restartDay();
            }


            // Cash, and missions on day 2, pick the good or bad event below instead.
            if(segMode != 2 && !(segMode == 1 && daySetter.day == 2))
            {
            if(is3DEvnt == false)
            nextEvent.StartNextEvent();
            else
            transition.instance.sTransEvent(nextEvent);
            }


        switch(segMode)
        {
            case(1):

            // On day 2, each mission result comes from daySetter when nonzero and otherwise from
            // the value saved under its PlayerPrefs key, defaulting to 0; the good event starts
            // only when all three equal 1. On other days, missions with value 1 are saved so that
            // day 2 can read them.
            if(daySetter.day == 2)
            {

                if(daySetter.mission1 == 0)
                m1 = PlayerPrefs.GetInt("o1f", 0);
                else
                m1 = daySetter.mission1;

                if(daySetter.mission2 == 0)
                m2 = PlayerPrefs.GetInt("o2f", 0);
                else
                m2 = daySetter.mission2;

                if(daySetter.mission3 == 0)
                m3 = PlayerPrefs.GetInt("o3f", 0);
                else
                m3 = daySetter.mission3;  

                if(m1 == 1 && m2 == 1 && m3 == 1)
                {
                    nextEvent.StartNextEvent();
                }else{
                    nextEventBad.StartNextEvent();
                }
            
            }else{

                if(daySetter.mission1 == 1)
                PlayerPrefs.SetInt("o1f", 1);

                if(daySetter.mission2 == 1)
                PlayerPrefs.SetInt("o2f", 1);

                if(daySetter.mission3 == 1)
                PlayerPrefs.SetInt("o3f", 1);
            }

            break;



            case(2):

            

            // The cash threshold is 5000 on day 2 and 10000 otherwise; for example, 7000 cash
            // picks the good event on day 2 and the bad one on any other day.
            if(daySetter.day == 2)
            {
                if(vars.cash >= 5000)
                {
                nextEvent.StartNextEvent();
                }else{
                nextEventBad.StartNextEvent();
            }
            }else{
                if(vars.cash >= 10000)
                {
                nextEvent.StartNextEvent();
                }else
                {
                nextEventBad.StartNextEvent();
            }
            }

            break;



            default:
            break;
        }

        Destroy(gameObject);
    }
        }
    }
}
