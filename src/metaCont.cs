/*
 * Runs the in-game pause menu, the quit confirmation, cursor locking and an idle timer, and lets
 * other scripts swap cameras and overlays through the static META. Awake registers META and,
 * unless simplified is set, finds any missing UI objects by name and caches their Animators. Each
 * Update first handles the 1 and 2 buttons for the pause menu or the quit prompt, then runs the
 * idle timer, toggles pause on ESC, and sets the cursor. Pause and Play flip Time.timeScale, the
 * menuButtons component and the HUD objects, and sceneDeclare decides which HUD objects apply.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class metaCont: MonoBehaviour
{
    public static metaCont META;
    public bool simplified;

    public static bool isPaused;
    public static bool isQuitting;
    public bool cannotPause;

    [Header("UI")]
    public GameObject pauseUI;
    Animator pauseANIM;
    public GameObject combatUI;
    public GameObject idleUI;
    public GameObject biosUI;
    public GameObject info;
    public GameObject confirmObj;
    public GameObject infoAmmo;

    Animator idleAnim;

    [Header("Idle Time")]
    public float timetoIdle;
    bool idle;
    float timetoIdleA;
    float x;
    float y;

    public GameObject playerCam;
    public GameObject newCam;
    public GameObject OVERLAY;

    AudioSource audio;
    public AudioClip pause;

    menuButtons mb;

    //TRANSITIONS
    public AudioClip[] transitionClips;
    public GameObject transitionOBJ;

    sceneDeclare sd;

    void Awake()
    {
        audio = GetComponent<AudioSource>();
        mb = GetComponent<menuButtons>();
        META = this;
        if (!simplified)
        {
            if (pauseUI == null)
            {
                pauseUI = GameObject.Find("pauseUI");
            }
            if (idleUI == null)
            {
                idleUI = GameObject.Find("idleUI");
            }
            if (combatUI == null)
            {
                combatUI = GameObject.Find("combatHUDv2");
            }
            if (info == null)
            {
                info = GameObject.Find("ti_info");
            }
            if (infoAmmo == null)
            {
                infoAmmo = GameObject.Find("ti_info_AMMO");
            }
            // GameObject.Find returns only active objects, so pauseUI and idleUI must be assigned
            // or active at this point, or these lines throw.
            pauseANIM = pauseUI.GetComponent<Animator>();
            idleAnim = idleUI.GetComponent<Animator>();
        }
    }

    void Start()
    {
        // This also runs in simplified mode, where Awake does no lookup, so pauseUI must then be
        // assigned in the Inspector.
        pauseUI.SetActive(false);
        // sceneDeclare may have hidden the ammo info before Awake looked it up by name.
        if (infoAmmo == null && sceneDeclare.instance != null)
        {
            infoAmmo = sceneDeclare.instance.tiInfoAmmo;
        }
    }

    void Update()
    {
        // While the pause UI is showing, 1 resumes and 2 opens the quit prompt. Once Quit sets
        // isQuitting, the same keys mean go to the menu and cancel instead.
        if (isPaused && isQuitting == false && pauseUI.activeInHierarchy)
        {
            if (Input.GetButtonDown("1"))
            {
                Play();
            }
            if (Input.GetButtonDown("2"))
            {
                Quit();
            }
        }
        else if(isPaused && isQuitting == true)
        {
            if (Input.GetButtonDown("1"))
            {
                toMenu();
            }
            if (Input.GetButtonDown("2"))
            {
                stopQuit();
            }
        }
     

        // This runs even while paused, but Time.deltaTime is 0 then, so the idle count does not
        // advance.
        updateTime();

        // cannotPause blocks ESC completely. ESC while paused resumes and also closes any open
        // quit prompt.
        if (Input.GetButtonDown("ESC") && !cannotPause)
        {
            if (isPaused)
            {
                Play();
                confirmObj.SetActive(false);
                isQuitting = false;
            }
            else
            {
                Pause();
            }
        }

        // A dead player gets a free cursor, and the return skips the lock below.
        if (isPaused == false && PlayerH.instance != null && PlayerH.instance.DEAD == true)
        {
            Debug.Log("fullytrani On Seeds");
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            return;
        }
        // While a prompt event is running, the cursor is left as it is.
        if (isPaused == false && prompEVNT.isPromptEvent == false)
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }

    }
    public void stopQuit()
    {
        isQuitting = false;
        confirmObj.SetActive(false);
    }
    public void toMenu()
    {
        // A white transition is switched to black before the menu scene is loaded.
        if (transition.instance.isWhite == true)
        {
            transition.instance.isWhite = false;
            transition.instance.setToBlack();
        }

        // Static fields survive the scene load, so the pause and quit flags are cleared here
        // before leaving.
        isPaused = false;
        isQuitting = false;
        musicManager.instance.startFout();
        transition.instance.sTransNXSCN("menu");
    }
    public void Pause()
    {
        // Pause is refused while PlayerS.instance.delayA is above zero.
        if (PlayerS.instance.delayA > 0)
            return;

        soundManager.instance.pausePlay();
        PlayerS.instance.h = 0;
        PlayerS.instance.v = 0;
        Time.timeScale = 0;
        isPaused = true;
        mb.enabled = true;
        pauseUI.SetActive(true);
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        if (PlayerS.isLooking == true)
        {
            PlayerS.instance.Open();
        }

        // In scenes flagged noClockAvailable, Pause and Play both leave the HUD objects untouched.
        if (sceneDeclare.instance.noClockAvailable == true)
            return;

        combatUI.SetActive(false);
        info.SetActive(false);
        infoAmmo.SetActive(false);
    }

    public void Play()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        soundManager.instance.unPauseSound();
        Time.timeScale = 1;
        isPaused = false;
        isQuitting = false;
        mb.enabled = false;
        pauseUI.SetActive(false);
        confirmObj.SetActive(false);

        if (sceneDeclare.instance.noClockAvailable == true)
            return;

        combatUI.SetActive(true);
        info.SetActive(true);

        // The ammo info comes back only in action and overworld-with-action scenes.
        if (sceneDeclare.instance.sceneType == sceneDeclare.s.action || sceneDeclare.instance.sceneType == sceneDeclare.s.overworldwithaction)
        {
            infoAmmo.SetActive(true);
        }
    }

    public void returnMainMenu()
    {
       SceneManager.LoadScene("menu");
    }

    public void Bios()
    {
        
    }

    /// <summary>
    /// This only opens the confirmation, and leaving happens in toMenu on the next 1 press.
    /// </summary>
    public void Quit()
    {
        isQuitting = true;
        confirmObj.SetActive(true);
    }

    public void ti_loadScene(string nxScn)
    {
    }


    public void returnPlayerControl()
    {
    }

    public void takePlayerControl()
    {
    }

    /// <summary>
    /// changeCam and returnCam each swap which of playerCam and newCam is active.
    /// </summary>
    public void changeCam()
    {
        playerCam.SetActive(false);
        newCam.SetActive(true);
    }

    public void returnCam()
    {
        playerCam.SetActive(true);
        newCam.SetActive(false);
    }

    public void startOverlay()
    {
        OVERLAY.SetActive(true);
    }

    public void endOverlay()
    {
        OVERLAY.SetActive(false);
    }

    public void changeOverlayImage(Sprite newIMG)
    {
    }

    /// <summary>
    /// The idle timer grows while both axes read zero and resets on any axis input or an LMB, RMB,
    /// SPC or ESC press. When it reaches timetoIdle, idle is set and, if the game is not paused,
    /// Time.timeScale becomes 0. For example, with timetoIdle at 30, thirty seconds without input
    /// stops time.
    /// </summary>
    void updateTime()
    {
        x = Input.GetAxis("Horizontal");
        y = Input.GetAxis("Vertical");
        // The <= guard lets the count pass timetoIdle by at most one frame's delta before it stops
        // growing.
        if(timetoIdleA <= timetoIdle && x == 0f && y == 0f)
        {
            timetoIdleA += Time.deltaTime;
        }
        if(x != 0f || y != 0f || Input.GetButtonDown("LMB") || Input.GetButtonDown("RMB") ||
            Input.GetButtonDown("SPC") || Input.GetButtonDown("ESC"))
        {
            timetoIdleA = 0f;
        }
        if(timetoIdleA >= timetoIdle)
        {
            idle = true;
            if(isPaused == false)
            {
                Time.timeScale = 0;
            }
        }
    }
}
