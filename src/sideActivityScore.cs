using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Score with a cap; the score is clamped to maxScore each frame once reached, and shown every
/// frame.
/// </summary>
public class sideActivityScore : MonoBehaviour
{

    public bool endsOnMaxScore;

    public float currScore;
    public float maxScore;

    public Text score;

    public static sideActivityScore instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(currScore >= maxScore)
        {
            if(endsOnMaxScore == true)
            {
                // Ends the activity once.
                transition.instance.sTransitionEndSideActivity();
                endsOnMaxScore = false;
            }
            currScore = maxScore;
        }
        score.text = currScore.ToString();
    }

    public void addScore()
    {
        if (currScore >= maxScore)
        {
            return;
        }
        currScore += 1;
    }

    public void addScoreVariable(float add)
    {
        if (currScore >= maxScore)
        {
            return;
        }
        currScore += add;
    }
}
