/*
 * Per-scene controller for minigame scenes. It picks the overworld, next-day and fail scene names
 * from daySetter.day, which mef reads, and sets the starting cursor mode. It also runs the pause
 * menu: ESC toggles pause, and while paused the "1" and "2" keys either resume or quit, or confirm
 * or cancel a quit, depending on isQuitting. Pause freezes Time.timeScale and Play sets it back to
 * 1.
 */
using UnityEngine;

public class mgMetaCont : MonoBehaviour
{
    public bool paused;
    public bool isQuitting;
    public bool cannotPause;
    public bool cursorPlay;

    public string owScene;
    public string nextDayScene;
    public string failScene;

    public static mgMetaCont instance;

    public GameObject pausePieceA;
    public GameObject pausePieceB;

    void Awake()
    {
        instance = this;
        
    }

    void Start()
    {
        // Only days 0 to 2 are mapped; any other day keeps the strings set in the inspector.
        switch (daySetter.day)
        {
            case 0:
                owScene = "h3ow1";
                nextDayScene = "h3s16";
                failScene = "h3f1";
                break;
            case 1:
                owScene = "h3ow2";
                nextDayScene = "h3s17";
                failScene = "h3f2";
                break;
            case 2:
                owScene = "h3ow3";
                nextDayScene = "h3s18";
                failScene = "h3f3";
                break;

        }
        // cursorPlay scenes keep the cursor free and visible; all others lock and hide it.
        if(cursorPlay == true)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
        else if(cursorPlay == false)
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // cannotPause blocks all keys. Quit sets it, so once quitting begins the menu stops
        // responding.
        if (cannotPause == false)
        {
            if (Input.GetButtonDown("ESC"))
            {
                if (paused == false)
                {
                    Pause();
                }
                else
                {
                    Play();
                }
            }

            if (paused == true)
            {
                // When not quitting, "1" resumes and "2" quits. When the quit prompt is shown, "1"
                // confirms the quit and "2" cancels it.
                if (Input.GetButtonDown("1"))
                {
                    if (isQuitting == false)
                    {
                        Play();
                    }
                    else
                    {
                        Quit();
                    }
                }
                else if (Input.GetButtonDown("2"))
                {
                    if (isQuitting == true)
                    {
                        stopQuitting();
                    }
                    else
                    {
                        Quit();
                    }
                }
            }
        }
    }

    public void Pause()
    {
        if(cannotPause == true)
        {
            return;
        }
        pausePieceA.SetActive(true);
        paused = true;
        // A timeScale of 0 makes the scaled Time.deltaTime 0, so the deltaTime-driven countdowns
        // and music fades in these scenes halt while paused.
        Time.timeScale = 0;
        // Each new pause starts without the quit confirmation.
        isQuitting = false;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
    public void Play()
    {
        paused = false;
        Time.timeScale = 1;
        isQuitting = false;

        pausePieceA.SetActive(false);
        // In cursorPlay scenes the cursor stays free after resuming.
        if(cursorPlay == false)
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }

    public void Quit()
    {
        // The transition goes to this scene's owScene; Time.timeScale is not changed here.
        transition.instance.sLongTransitionNextScene(owScene);
        cannotPause = true;
    }

    /// <summary>
    /// Shows the confirmation panel on top; pausePieceA is left as it is.
    /// </summary>
    public void startQuitting()
    {
        isQuitting = true;
        pausePieceB.SetActive(true);
    }

    public void stopQuitting()
    {
        isQuitting = false;
        pausePieceB.SetActive(false);
    }
}
