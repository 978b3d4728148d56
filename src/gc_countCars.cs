/*
 * Tallies cars by mouse clicks while the side-activity segment is running and not paused. Left
 * click adds one to sideActivityCont's score and right click removes one, each with a sting when
 * the new score is under 50 or not zero respectively. addTally and reMoveTally change only this
 * object's own score field.
 */
using UnityEngine;
using UnityEngine.UI;

public class gc_countCars : MonoBehaviour
{
    public Text scoreTXT;
    public Text timeTXT;
    public GameObject penROT, penCAP;
    public Animator penAnim;

    public int tallyMAX, score;
    
    public float t, tA;

    public float FINAL_PAYOUT;

    public bool isPlaying;

    public static gc_countCars instance;

   

    AudioSource aud;
    public AudioClip pickUp;

    private void Awake()
    {
        instance = this;
    }
    public void Update()
    {
        if(sideActivityEnd.instance.segmentEnded == false && mgMetaCont.instance.paused == false)
        {
            if(Input.GetButtonDown("LMB"))
            {
                sideActivityCont.instance.addScoreVariable(1);
                // The score is read after the change, so the sting plays for new scores up to 49.
                if (sideActivityCont.instance.currScore < 50)
                {
                    
                    soundManager.instance.playGenSting();
                }
            }
            if(Input.GetButtonDown("RMB"))
            {
                sideActivityCont.instance.addScoreVariable(-1);
                if (sideActivityCont.instance.currScore != 0)
                {
                    
                    soundManager.instance.playGenSting();
                }

            }
        }
    }
    public void addTally()
    {
        score++;
    }

    public void reMoveTally()
    {
        score--;
    }
    
}
