/*
 * Timed pick-up counter that uses the same countdown as gc_maj. startPUPGame sets 60 units, Update
 * removes one each time tA reaches t, and scorePoint adds hits. When time reaches 0, endPUPGame
 * stores score × 100 in FINAL_PAYOUT.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gc_pickUp : MonoBehaviour
{

    public Text scoreTXT;
    public Text timeTXT;

    public GameObject penROT;
    public GameObject penCAP;
    public Animator penAnim;

    public int time;
    public int score;

    public float t;
    public float tA;
    public float FINAL_PAYOUT;

    public bool isPlaying;

    AudioSource aud;
    public AudioClip pickUp;

    public static gc_pen instance;

    // Update is called once per frame
    public void Update()
    {

        if (isPlaying == true)
        {
            // With t = 1, time drops by one roughly every second; the remainder past t is
            // discarded on reset.
            if (tA < t)
            {
                tA += Time.deltaTime;
            }
            if (tA >= t)
            {
                tA = 0;
                time--;
            }
            if (time <= 0)
            {
                endPUPGame();
            }

        }
    }

    public void startPUPGame()
    {
        isPlaying = true;
        score = 0;
        time = 60;
    }

    void endPUPGame()
    {
        // Example: 12 points gives 1200.
        FINAL_PAYOUT = score * 100;
        
    }

    public void scorePoint()
    {
        score++;
    }
}
