/*
 * Runs the main menu through a single mode field: 0 is the root menu, and 1, 2 and 3 mean the
 * hypothesis select, options or quit panel is open. The number keys 1 to 4 act only in mode 0,
 * where each one calls the same public method as its button. ESC steps back toward mode 0, and G
 * opens the format panel in any mode. Start reads the XXUOPMNAHZZ key so that startGame can resume
 * the scene stored there. formatInfo resets the stored progress keys and then reloads "menu"
 * through transition.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Facepunch.Steamworks;

public class mainMenu : MonoBehaviour
{
    public static mainMenu instance;
    public GameObject quittingMarker;
    public GameObject options;
    public GameObject hypothesisSelect;
    public GameObject formatUI;
    public Image startBtn;
    public Sprite cont;
    /// <summary>
    /// Set by startFormat and stopFormat; stopSelection reads it to hide formatUI.
    /// </summary>
    bool isFormatting;
    public int mode;
    /// <summary>
    /// Assigned only when the key exists, and startGame reads it only under the same check.
    /// </summary>
    string nScn;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        if (PlayerPrefs.HasKey("XXUOPMNAHZZ"))
        {
            nScn = PlayerPrefs.GetString("XXUOPMNAHZZ", "intro");
            // Swaps the start button to the cont sprite when there is a scene to resume.
            startBtn.sprite = cont;
        }
        // Frees and shows the cursor whatever state it had before, so the menu can be clicked.
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    void Update()
    {
        if (Input.GetButtonDown("1"))
        {
            // In modes 1 to 3 the number keys do nothing, so only the root menu answers them.
            switch (mode) 
            {
                case 0:
                    startGame();
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
        }
        if (Input.GetButtonDown("2"))
        {
            switch (mode)
            {
                case 0:
                    startSelect();
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
        }
        if (Input.GetButtonDown("3"))
        {
            switch (mode)
            {
                case 0:
                    openOptions();
                    break;
                case 1:
                    break;
            }
        }
        if (Input.GetButtonDown("4"))
        {
            switch (mode)
            {
                case 0:
                    quitting();
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
        }
        // ESC is handled in every mode; stopSelection decides what it means.
        if (Input.GetButtonDown("ESC"))
        {
            stopSelection();
        }
        // G is not gated by mode, so the format panel can open over any other panel.
        if (Input.GetButtonDown("G"))
        {
            startFormat();
        }
    }

    /// <summary>
    /// Each panel opener plays the pausePlay sound, sets its mode and shows its panel, which
    /// disables the number keys until ESC returns mode to 0.
    /// </summary>
    public void startSelect()
    {
        soundManager.instance.pausePlay();
        mode = 1;
        hypothesisSelect.SetActive(true);
    }
    public void openOptions()
    {
        soundManager.instance.pausePlay();
        mode = 2;
        options.SetActive(true);
    }
    public void quitting()
    {
        soundManager.instance.pausePlay();
        mode = 3;
        quittingMarker.SetActive(true);
    }

    /// <summary>
    /// Example: after formatInfo the key holds "intro", so the button still shows cont but both
    /// paths lead to the intro scene.
    /// </summary>
    public void startGame()
    {    
        soundManager.instance.pausePlay();
        if (PlayerPrefs.HasKey("XXUOPMNAHZZ"))
        {
            transition.instance.sTransNXSCN(nScn);
            return;
        }

        transition.instance.sTransNXSCN("intro");

    }
    /// <summary>
    /// ESC on the root menu opens the quit panel (mode 3), and a second ESC closes it and returns
    /// to mode 0.
    /// </summary>
    public void stopSelection()
    {
        if (isFormatting)
        {
            formatUI.SetActive(false);
        }
        soundManager.instance.pausePlay();
        switch (mode)
        {
            case 0:
                quitting();
                break;
            case 1:
                mode = 0;
                hypothesisSelect.SetActive(false);
                break;
            case 2:
                mode = 0;
                options.SetActive(false);
                break;
            case 3:
                mode = 0;
                quittingMarker.SetActive(false);
                break;
        }
    }
    public void startFormat()
    {
        isFormatting = true;
        formatUI.SetActive(true);
    }
    public void stopFormat()
    {
        isFormatting = false;
        formatUI.SetActive(false);
    }
    /// <summary>
    /// Only keys that already exist are overwritten, so no new keys are created; XXUOPMNAHZZ is set
    /// to "intro" rather than deleted, so HasKey stays true.
    /// </summary>
    public void formatInfo()
    {
        if (PlayerPrefs.HasKey("XXUOPMNAHZZ"))
        {
            PlayerPrefs.SetString("XXUOPMNAHZZ", "intro");
        }
        if (PlayerPrefs.HasKey("OYIZXN"))
        {
            PlayerPrefs.SetInt("OYIZXN", 0);
        }
        if (PlayerPrefs.HasKey("TINNIOPXT"))
        {
            PlayerPrefs.SetInt("TINNIOPXT", 0);
        }
        if (PlayerPrefs.HasKey("XNPPPXYZ"))
        {
            PlayerPrefs.SetInt("XNPPPXYZ", 0);
        }
        if (PlayerPrefs.HasKey("chp"))
        {
            PlayerPrefs.SetInt("chp", 0);
        }
        // Reloading the menu scene runs Start again, so nScn picks up the reset value.
        transition.instance.sTransNXSCN("menu");
    }
}
