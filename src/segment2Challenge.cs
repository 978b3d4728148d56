/*
 * Runs a countdown challenge whose remaining seconds live in static fields, so they persist across
 * scene loads; Start resets time only when no challenge is running. At zero it shows the fail UI,
 * unlocks the cursor and blocks pausing. It then waits for button 1 to restart at startingArea or
 * button 2 to return to challengeMenu, both through transition.
 */
using UnityEngine;
using UnityEngine.UI;

public class segment2Challenge : MonoBehaviour
{
    public Text uiTime;
    public static int time;
    public int startingTime;
    public static bool startedChallenge;
    public string startingArea;
    public string challengeMenu;

    public GameObject failUI;
    private bool pureFail;
    private float timeA;
    void Start()
    {
        if (startedChallenge) { return; }
        startedChallenge = true;
        time = startingTime;
    }

    void Update()
    {
        uiTime.text = time.ToString();
        // timeA gathers frame time, and each time it passes 1, a whole second comes off time with
        // no remainder carried over.
        if (timeA <= 1)
        {
            timeA += Time.deltaTime;
        }
        else if (timeA >= 1)
        {
            timeA = 0;
            time--;
        }
        
        if (time <= 0 && !pureFail)
        {
            pureFail = true;
            startedChallenge = false;
            jMetaCont.instance.cannotPause = true;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            failUI.SetActive(true);
        }

        if (pureFail)
        {
            if (Input.GetButtonDown("1"))
            {
                restartChal();
            }

            if (Input.GetButtonDown("2"))
            {
                returnToSenderC();
            }
        }
    }

    public void restartChal()
    {
        startedChallenge = false;
        transition.instance.sTransNXSCN(startingArea);
    }

    public void returnToSenderC()
    {
        startedChallenge = false;
        transition.instance.sTransNXSCN(challengeMenu);
    }
}
