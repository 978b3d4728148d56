/*
 * Backs an options menu whose UI callbacks apply audio volume, look sensitivity, quality level,
 * window mode, resolution and anti-aliasing, keeping each choice in a public field. Start loads
 * the saved audio and sensitivity into their sliders. saveOptions writes only those two values to
 * PlayerPrefs, resets the main menu's mode and hides holder. The graphics choices take effect at
 * once but are not saved here.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class options_ti : MonoBehaviour
{
    public bool isfullScreen;

    public static options_ti instance;
    public static bool menuOpen;

    public Transform holder;

    public AudioMixer mixer;

    public int qualityIndex;
    public int AA;

    //GRAPHIC
    public int subIndex;
    public int windowMode;
    public int rIndex;
    //AUDIO
    //--Main
    public float audioLevel;
    //GAMEPLAY
    public float sensitivity;

    //SLIDER
    public Slider AudioSlider;
    public Slider sensitivitySlider;
    //--Second
    public Dropdown DDownQuality;
    public Dropdown rDrop;
    public Dropdown AAddown;
    public Dropdown wDrop;
    //-- Resolution
    Resolution[] resolutions;

    void Start()
    {
        // The defaults, 0 for audio and 1.5 for sensitivity, are the same values revertSettings
        // restores.
        AudioSlider.value = PlayerPrefs.GetFloat("audio", 0);
        sensitivitySlider.value = PlayerPrefs.GetFloat("sens", 1.5f);
    }

    void Update()
    {
    }

    public void SetSensitivity(float s)
    {
        sensitivity = s;
    }

    public void SetAudio(float audio)
    {
        audioLevel = audio;
        // The value goes straight to the mixer's exposed "Volume" parameter, the one prefsInit
        // sets, in that parameter's units.
        mixer.SetFloat("Volume", audio);
    }

    public void SetQuality(int Quality)
    {
        qualityIndex = Quality;
        QualitySettings.SetQualityLevel(qualityIndex);
    }

    public void setWindowMode(int index)
    {
        windowMode = index;

        // Any index other than 0 or 1 updates windowMode but leaves the screen unchanged.
        if(index == 0)
        {
            // isfullScreen is stored so later SetResolution calls reuse the chosen window mode.
            Screen.fullScreen = isfullScreen = true;
        }
        else if(index == 1)
        {
            Screen.fullScreen = isfullScreen = false;
        }

    }

    /// <summary>
    /// Resets only audio and sensitivity, in the fields, sliders and mixer, and does not save them.
    /// </summary>
    public void revertSettings()
    {
        audioLevel = 0;
        AudioSlider.value = 0;
        mixer.SetFloat("Volume", 0);
        sensitivity = 1.5f;
        sensitivitySlider.value = 1.5f;
    }

    public void SetResolution(int  r)
    {
        rIndex = r;
        // For example, r = 1 gives 1600 by 900 in the current window mode. Any other index only
        // records rIndex.
        switch (r)
        {
            case 0:
                Screen.SetResolution(1280, 720, isfullScreen);
                break;
            case 1:
                Screen.SetResolution(1600, 900, isfullScreen);
                break;
            case 2:
                Screen.SetResolution(1920, 1080, isfullScreen);
                break;
            default:
                break;

        }
    }

    public void SetAA(int aAindex)
    {
        // For indices 1 to 3, index n gives 2 to the power n samples, so 2 gives 4. Index 0 turns
        // anti-aliasing off, and other indices change nothing, including AA.
        switch (aAindex)
        {
            case 3:
                QualitySettings.antiAliasing = 8;
                AA = 8;
                break;
            case 2:
                QualitySettings.antiAliasing = 4;
                AA = 4;
                break;                    
            case 1:
                QualitySettings.antiAliasing = 2;
                AA = 2;
                break;                    
            case 0:
                QualitySettings.antiAliasing = 0;
                AA = 0;
                break;
            default:
                break;
        }
    }

    public void saveOptions()
    {
        PlayerPrefs.SetFloat("audio", audioLevel);
        PlayerPrefs.SetFloat("sens", sensitivity);

        // The null check lets this run where no mainMenu instance is registered.
        if (mainMenu.instance != null)
        {
            mainMenu.instance.mode = 0;
        }
        menuOpen = false;
        holder.gameObject.SetActive(false);
    }
}
