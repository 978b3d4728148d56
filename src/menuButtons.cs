/*
 * Backs the main menu buttons. It switches between the main, slot and options panels, loads or
 * erases save slots through saver, and routes quit, erase and return-to-menu requests through one
 * confirmation dialog. The static clickable flag locks the panels while the dialog is open. action
 * marks erase mode, so the next slot click asks for confirmation instead of loading, and confirmT
 * records which request the dialog will carry out. The option setters store values that
 * saveOptions writes to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class menuButtons : MonoBehaviour
{
    public GameObject oldMenu;
    public GameObject SlotSelectionNEW;
    public GameObject optionsMenu;
    public GameObject confirmObj;
    public static menuButtons mb;
    AudioSource audio;
    public AudioClip buttonClick;
    public AudioClip quit;
    public AudioClip confirm;
    /// <summary>
    /// Static, so the lock state persists across scene loads; Start only ever sets it back to true.
    /// </summary>
    public static bool clickable;
    public static bool action;
    public static int confirmT;
    public int sInt;
    public AudioMixer mixer;

    public int qualityIndex;
    public float audioLevel;
    public float mouseSense;

    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
        mb = this;
        // Makes sure the buttons respond when the menu opens, even if the static was left false
        // earlier.
        if (!clickable) { clickable = true; }
    }
    public void Play()
    {
        SceneManager.LoadSceneAsync(saver.defaultScene, LoadSceneMode.Single);
    }
    public void NewGame(bool forward)
    {
        if (forward && clickable)
        {
            oldMenu.SetActive(false);
            SlotSelectionNEW.SetActive(true);
        }
        else if (!forward && clickable)
        {
            SlotSelectionNEW.SetActive(false);
            oldMenu.SetActive(true);
        }
    }
    public void Options(bool forward)
    {
        if (forward && clickable)
        {
            oldMenu.SetActive(false);
            optionsMenu.SetActive(true);
        }
        else if (!forward && clickable)
        {
            oldMenu.SetActive(true);
            optionsMenu.SetActive(false);
        }
    }
    /// <summary>
    /// Outside erase mode a click loads the slot. After EraseSlot, a click instead stores the slot
    /// in sInt, sets code 1 and opens the dialog, which locks the other buttons until it is
    /// answered.
    /// </summary>
    public void SetSlot(int slotID)
    {
        if (!action && clickable)
        {
            saver.SetSlot(slotID);
        }
        else if (action && clickable)
        {
            clickable = false;
            if (confirmT != 1) { confirmT = 1; }
            confirmObj.SetActive(true);
            sInt = slotID;

        }
    }
    public void EraseSlot()
    {
        action = true;
    }
    /// <summary>
    /// Codes: 1 erases sInt, 2 goes to the menu scene, any other value quits. Either answer closes
    /// the dialog, unlocks input and ends the erase mode.
    /// </summary>
    public void ConfirmDialogue(bool confirm)
    {
        if (confirm)
        {
            switch (confirmT)
            {
                default:
                    Quit();
                    break;

                case 1:
                    saver.EraseSlot(sInt);
                    break;
                case 2:
                    SceneManager.LoadSceneAsync("menu");
                    break;

            }
        }
        confirmObj.SetActive(false);
        clickable = true;
        action = false;
    }
    public void QuitButton()
    {
        clickable = false;
        if (confirmT != 0) { confirmT = 0; }
        confirmObj.SetActive(true);
    }
    public void Quit()
    {
        Application.Quit();
    }
    public void toMainMenu()
    {
        clickable = false;
        if (confirmT != 2) { confirmT = 2; }
        confirmObj.SetActive(true);
    }

    public void mainM() { }


    /// <summary>
    /// The slider value is passed unchanged to the mixer's exposed Volume parameter and kept for
    /// saveOptions.
    /// </summary>
    public void SetAudio(float audio)
    {

        audioLevel = audio;
        mixer.SetFloat("Volume", audio);
    }

    /// <summary>
    /// Only records the value for saveOptions; nothing in this class applies it.
    /// </summary>
    public void SetSensitivity(float sense)
    {
        mouseSense = sense;
    }
    public void SetQuality(int Quality)
    {
        qualityIndex = Quality;
        QualitySettings.SetQualityLevel(qualityIndex);
    }
    /// <summary>
    /// Writes all three fields, including any the player did not change this session, and then
    /// returns to the main panel.
    /// </summary>
    public void saveOptions() {
        PlayerPrefs.SetInt("quality", qualityIndex);
        PlayerPrefs.SetFloat("audio", audioLevel);
        PlayerPrefs.SetFloat("sensitivity", mouseSense);
        Options(false);

    }
    /// <summary>
    /// Lets a menu button resume the game through metaCont, but only when that controller reports a
    /// pause.
    /// </summary>
    public void unPause()
    {
        if (metaCont.isPaused)
        {
            metaCont.META.Play();
        }
    }
}
