/*
 * Shared timer and score for side activities. currTime counts down one unit per second, and both
 * values are written to text every frame. When time reaches 0, the activity is ended through
 * sideActivityEnd and paid out with the score as the multiplier. addScore stops at maxScore, and
 * with endOnMax it zeroes the time so the activity ends early.
 */
using UnityEngine;
using UnityEngine.UI;

public class sideActivityCont : MonoBehaviour
{


    public static sideActivityCont instance;

    public bool endOnMax;

    public float currScore;
    public float maxScore;

    public float currTime;
    public float maxTime;

    public float timerA;

    public Text timeText;
    public Text scoreText;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        currTime = maxTime;
        currScore = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timeText.text = currTime.ToString();
        scoreText.text = currScore.ToString();
        // segmentEnded becomes true inside endSideActivity, so the end and payout run only once.
        if (currTime <= 0 && sideActivityEnd.instance.segmentEnded == false)
        {
            sideActivityEnd.instance.endSideActivity();
            // Only when a count-cars game exists and the score equals its tallyMAX is the
            // multiplier a fixed 8 instead of the score.
            if(gc_countCars.instance != null)
            {
                if (currScore == gc_countCars.instance.tallyMAX)
                {
                    sideActivityEnd.instance.payout(8);
                    return;
                }
            }

            sideActivityEnd.instance.payout(currScore);

        }
        else
        {
            // timerA is checked before it is incremented, so each one-unit drop happens on the
            // frame after a full second has accumulated.
            if(timerA >= 1f)
            {
                currTime -= 1;
                timerA = 0;
            }
            timerA += Time.deltaTime;
        }
    }

    public void addScore()
    {
        if(currScore >= maxScore)
        {
            return;
        }
        currScore += 1;
        if(endOnMax == true)
        {
            if (currScore >= maxScore)
            {
                currTime = 0;
            }
        }
    }

    public void addScoreVariable(float add)
    {
        // Negative adds are refused only when the score is exactly 0; non-negative adds are
        // refused once the score is at or above maxScore.
        if(currScore == 0 && add < 0)
        {
            return;
        }
        if (currScore >= maxScore && add >= 0)
        {
            return;
        }
        currScore += add;
    }
}
