/*
 * Quiz loop. Start picks a random question from the first seven, shows its image through artwork,
 * and stores the expected answer. A correct answerQuestion plays a clip, adds a point and
 * transitions to a new random question. A wrong answer sets sideActivityCont's time to 0, which
 * ends the activity on that controller's next Update.
 */
using UnityEngine;

public class quizController : MonoBehaviour
{
    public AudioClip aud;
    public int questionIndex;
    public int rightA;
    public int[] rightAnswers;

    public Sprite[] questionTags;

    public bool isRandom;
    public bool isTransitioning;

    private float tTimeA;

    // Start is called before the first frame update
    void Start()
    {
        // Random.Range(0, 7) gives 0 to 6, so questionTags and rightAnswers need at least seven
        // entries, matched by index.
        questionIndex = Random.Range(0, 7);
        rightA = rightAnswers[questionIndex];

        artwork.changeImg(questionTags[questionIndex]);
        
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void answerQuestion(int answer)
    {
        Debug.Log(answer.ToString());
        if(answer == rightA)
        {
            soundManager.instance.playCustomSound(aud);
            sideActivityCont.instance.addScore();
            // The new question is drawn independently, so the same one can come up again.
            questionIndex = Random.Range(0, 7);
            transition.instance.sTransIMG(questionTags[questionIndex], null);
            rightA = rightAnswers[questionIndex];
        }
        else
        {
            // Zeroing the timer ends the activity; the score earned so far is then paid out.
            sideActivityCont.instance.currTime = 0f;
            return;
        }
    }
}
