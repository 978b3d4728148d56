/*
 * Runs a countdown on timeCanv that drops by one for every `second` seconds of play. startTimer
 * begins a challenge with win and loss events, and startSideTimer begins a side-activity timer,
 * which Start calls when sideActivity is set. When the count reaches zero, a challenge ends
 * through stopTimer(false) and a side activity through transition. stopTimer(true) starts the win
 * event instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class igeh : MonoBehaviour
{
    public static igeh instance;
    public bool inGameEvent, sideActivity;

    int eventType;
    //0 = challenge
    //1 = side activity

    public float secondA, second;

    public int time;

    public int sideActivityTimer;
    
    public GameObject timeCanv;

    public Text timeText;
    public Text text2;

    private Animator elementAnim;

    public EventStarter nextEvent, lossEvent;

    void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        elementAnim = timeCanv.GetComponent<Animator>();

        if(sideActivity)
        startSideTimer(sideActivityTimer);
    }

    // Update is called once per frame
    void Update()
    {
        if(inGameEvent == true)
        {
            timeText.text = time.ToString();

            // For example, with second 1 and time 3 the text reads 3, then 2, then 1; the end
            // check runs in the frame that time reaches 0, so the text never shows 0 before the
            // timer ends.
            if(secondA < second)
            {
                secondA += Time.deltaTime;
            }

            else if(secondA >= second)
            {
                removeSecond();

                switch(eventType)
                {
                    case(0):
                    if(time <= 0)
                    {
                        stopTimer(false);
                    }
                    break;

                    case(1):
                    if(time <= 0)
                    {
                        stopTimerSideActivity();
                    }
                    break;

                    default:
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Side timers have no win or loss events, and reaching zero hands off to
    /// transition.sTransitionEndSideActivity.
    /// </summary>
    public void startSideTimer(int amt)
    {
        time = amt;
        inGameEvent = true;
        eventType = 1;
        timeCanv.SetActive(true);
    }

    public void stopTimerSideActivity()
    {
        inGameEvent = false;
        transition.instance.sTransitionEndSideActivity();
    }

    public void startTimer(int amt, EventStarter nEVS, EventStarter loseEvent)
    {
        time = amt;
        inGameEvent = true;
        timeCanv.SetActive(true);
        nextEvent = nEVS;
        lossEvent = loseEvent;
    }
    
    void removeSecond()
    {
        time -= 1;
        // Setting secondA to zero drops that frame's overshoot, so each tick lasts at least
        // `second` and usually slightly longer.
        secondA = 0f;
    }

    public void stopTimer(bool winChallenge)
    {
        PlayerS.instance.disableRB();
        PlayerS.inEvent = true;
        timeCanv.SetActive(false);

        if(winChallenge == true)
        {
            nextEvent.StartNextEvent();
        }else{
            lossEvent.StartNextEvent();
        }
        timeCanv.SetActive(false);
        inGameEvent = false;
    }
}
