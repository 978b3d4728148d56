/*
 * Controller for the pen-capping minigame. The player rotates the pen with rot_pen, and a left
 * click inside the cap zone hides the rotating pen and cap and plays the capping animation.
 * scorePoint, reached through aTrigger_pen, adds a score to sideActivityCont, brings the pieces
 * back and rerolls the rotation. All input is ignored once sideActivityEnd reports that the
 * segment has ended.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class gc_pen : MonoBehaviour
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
    public bool isInCapZone;
    public static gc_pen instance;
    public void Awake()
    {
        instance = this;
        
        
    }

    // Update is called once per frame
    public void Update()
    {
        // After the end screen appears, clicks no longer start a capping animation.
        if(sideActivityEnd.instance.segmentEnded == true)
        {
            return;
        }
        if (isInCapZone == true && Input.GetButtonDown("LMB") == true)
        {
            cap_pen.instance.capUI.SetActive(false);
            putPen();
        }
    }

    void endPenGame()
    {

    }

    public void putPen()
    {
        // Clearing the flag means Update cannot call putPen again until OnTriggerEnter sets it
        // anew.
        isInCapZone = false;
        soundManager.instance.playGenSting();
        penROT.SetActive(false);
        penCAP.SetActive(false);
        penAnim.gameObject.SetActive(true);
        penAnim.SetTrigger("fire");

    }

    public void scorePoint()
    {
        soundManager.instance.playGenSting();
        sideActivityCont.instance.addScore();
        penROT.SetActive(true);
        penCAP.SetActive(true);
        penAnim.gameObject.SetActive(false);

        // Adds a random angle to the current rotation, so each round starts from a new
        // orientation.
        rot_pen.instance.changeRot();

    }
}
