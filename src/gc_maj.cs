/*
 * Timed scoring minigame. startMajGame starts a 60-step countdown, Update removes one step each
 * time tA reaches t, and scorePointMaj counts hits. endMajGame pays score × 100 through
 * endGamePromptCH3 and vars.addCash. scoreMaj only fires the animation trigger; hits are counted
 * only through scorePointMaj.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gc_maj : MonoBehaviour
{

    public Text scoreTXT;
    public Text timeTXT;

    public GameObject majButtons;
    public GameObject mg;
    public Animator majAnim;

    public int time;
    public int score;

    public float t;
    public float tA;
    public float FINAL_PAYOUT;

    public bool isPlaying;

    public static gc_maj instance;
    private void Awake()
    {
        instance = this;
        mg = this.gameObject;
        
    }
    public void Update()
    {
        if(isPlaying == true)
        {
            // tA accumulates frame time until it reaches t, then resets to 0 and one unit is
            // removed. With t = 1 the 60 units last about a minute, and any overshoot past t is
            // dropped.
            if(tA < t)
            {
                tA += Time.deltaTime;
            }
            if(tA >= t)
            {
                tA = 0;
                time--;
            }
            // The end clears isPlaying, so it runs once.
            if(time <= 0)
            {
                endMajGame();
            }

        }
        

    }

    public void startMajGame()
    {
        isPlaying = true;
        score = 0;
        time = 60;
    }

    void endMajGame()
    {
        isPlaying = false;
        // Example: 7 points gives a payout of 700.
        FINAL_PAYOUT = score * 100;
        endGamePromptCH3.instance.changePayoutText(FINAL_PAYOUT, mg);
        vars.addCash(FINAL_PAYOUT);
       
    }

    public void scoreMaj()
    {
        majAnim.SetTrigger("fire");
    }

    public void scorePointMaj()
    {
        score++;
    }
}
