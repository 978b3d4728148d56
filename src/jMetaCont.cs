/*
 * Controls pausing in a day-based scene. It picks the overworld and next-day scene names from
 * daySetter.day, locks the cursor, and toggles a pause panel with the ESC button. While paused,
 * button 1 resumes or confirms quitting, and button 2 opens or closes a quit confirmation panel.
 * Quitting starts a transition to owScene and blocks further pausing. The static instance lets
 * other scripts check and end the pause.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class jMetaCont : MonoBehaviour
{
    public bool paused;
    public bool isQuitting;
    public bool cannotPause;

    public string owScene;
    public string nextDayScene;

    public static jMetaCont instance;

    public GameObject pausePieceA;
    public GameObject pausePieceB;

    public bool isDebug;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // In debug mode the scene names keep their inspector values and the cursor is left
        // unlocked.
        if (isDebug) { return; }
        // A day outside 0 to 2 leaves the inspector scene names in place.
        switch (daySetter.day) {
            case 0:
                owScene = "h2ow1";
                nextDayScene = "h2day02";
                break;
            case 1:
                owScene = "h2ow2";
                nextDayScene = "h2day03";
                break;
            case 2:
                owScene = "h2ow3";
                nextDayScene = "h2s09";
                break;
        }
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!cannotPause)
        {
            if (Input.GetButtonDown("ESC"))
            {
                if (!paused) { Pause(); }
                else { Play(); }
            }
            if (paused)
            {
                // The same two buttons change meaning inside the quit panel: 1 confirms the quit
                // and 2 backs out.
                if (Input.GetButtonDown("1")) { if (isQuitting) { Quit(); } else { Play(); } }
                else if (Input.GetButtonDown("2")) { if (isQuitting) { stopQuitting(); } else { startQuitting(); } }

            }
        }
    }
    public void Pause()
    {
        pausePieceA.SetActive(true);
        paused = true;
        // A timeScale of zero freezes physics and scaled-time movement while the panel is open.
        Time.timeScale = 0;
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
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }
    public void Quit()
    {
        transition.instance.sLongTransitionNextScene(owScene);
        // Set right after the transition starts, so ESC cannot reopen the menu during the load.
        cannotPause = true;
    }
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
