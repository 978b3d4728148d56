/*
 * End screen for side activities. endSideActivity marks the segment as ended, shows the panel,
 * switches the music to ambiance and plays a sting. payout multiplies the base cash by a
 * multiplier, shows the result and adds it to vars.cash. After the end, the first left click calls
 * mef.returnToOWS3, and isClick stops any further clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class sideActivityEnd : MonoBehaviour
{

    public float cash;
    public static sideActivityEnd instance;
    public bool segmentEnded;
    public AudioClip ambiance;

    public GameObject activityEnd;

    public Text scoreText;
    public Text timeText;

    mef mf; 

    public float timeA;
    public float time;

    public float mgTime;

    bool isClick;


    void Awake()
    {
        instance = this;
        // mef must be on the same GameObject.
        mf = GetComponent<mef>(); 
    }

    // Update is called once per frame
    void Update()
    {
        if(segmentEnded == true && isClick == false)
        {
            if(Input.GetButtonDown("LMB") == true)
            {
                isClick = true;
                mf.returnToOWS3();
            }
        }
    }

    public void endSideActivity()
    {
        segmentEnded = true;
        activityEnd.SetActive(true);
        musicManager.instance.chMusic(ambiance);
        soundManager.instance.playTransSting();


    }

    public void payout(float multiplier)
    {

        // Example: a base of 50 with multiplier 6 gives 300. The field is overwritten with the
        // product, so calling payout again multiplies again.
        cash *= multiplier;
        scoreText.text = cash.ToString();
        vars.cash += cash;
    }
}
