/*
 * Handles pausing inside a 2D event scene and records the scene's name in PlayerPrefs. Awake
 * registers the static instance and saves the active scene name under a prefs key unless
 * doesnotSaveelori is set, then locks the cursor. Update acts only while isIn2DEvnt is set and
 * cannotPause is clear. In that state, ESC toggles pause, and while paused the 1 and 2 keys drive
 * a two-step quit confirmation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class metaCont2D : MonoBehaviour
{
    public bool isIn2DEvnt;
    public bool paused;
    public bool isQuitting;
    public bool cannotPause;

    public static metaCont2D instance;
    public GameObject pausePieceA;
    public GameObject pausePieceB;

    Scene scn;
    string ss;

    public bool doesnotSaveelori;

    void Awake()
    {
        scn = SceneManager.GetActiveScene();
        ss = scn.name;
        instance = this;
        if(doesnotSaveelori == false)
        {
            PlayerPrefs.SetString("XXUOPMNAHZZ", ss);
        }
        
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    void Update()
    {
        //only when in 2DKOMUNIKASI
        if(isIn2DEvnt == true && cannotPause == false)
        {
            if (Input.GetButtonDown("ESC"))
            {
                if(paused == false)
                {
                    Pause();
                }
                else
                {
                    Play();
                }
            }
            //when paused
            if(paused == true)
         {
                // With isQuitting false, 1 resumes and 2 shows pausePieceB. After that, 1 quits to
                // menuScene and 2 hides pausePieceB again.
                if (Input.GetButtonDown("1"))
                {
                    if(isQuitting == true)
                    {
                        Quit();
                    }
                    else
                    {
                        Play();
                    }
                }
                else if (Input.GetButtonDown("2"))
                {
                    if(isQuitting == true)
                    {
                        stopQuitting();
                    }
                    else
                    {
                        startQuitting();
                    }
                }
         }
        }
           
    }

    public void Pause()
    {
        pausePieceA.SetActive(true);
        paused = true;
        Time.timeScale = 0;
        // Clearing isQuitting means each new pause starts at the first step of the menu.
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
        pausePieceB.SetActive(false);

        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

    }
    public string menuScene = "menu";

    public void Quit()
    {
        // A white transition is only flagged off here, and then a long transition loads menuScene.
        if (transition.instance.isWhite == true)
        {
            transition.instance.isWhite = false;
        }
        transition.instance.sLongTransitionNextScene(menuScene);
        // Setting cannotPause stops Update from reading ESC, 1 or 2 while the transition runs.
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
