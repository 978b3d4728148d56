using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Handles music and time when a level ends, and retry or return to the menu.
/// </summary>
public class gameEnd : MonoBehaviour
{
    string lvlString;

    public enum musicMode { fadeOut, swap, noChange };

    public musicMode mode;

    public bool taltevioMode;

    public AudioClip swappedClip;

    public GameObject menuRetry;
    public static gameEnd instance;

    private void Awake()
    {
        instance = this;
        // The scene name is taken in Awake, so retry reloads the level this object was created in.
        lvlString = SceneManager.GetActiveScene().name;
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    //TO BE CALLED WHEN GAME ENDS
    public void endGame()
    {
        if (taltevioMode == true)
        {
            // In taltevioMode the clock stops at game end and is set going again on retry.
            ow_clock.instance.setTimeRate(ow_clock.instance.timeScale = clock.t.o0);
        }

        switch (mode)
        {
            case musicMode.fadeOut:
            musicManager.instance.startFout();
            break;

            case musicMode.swap:
            // A swap with no clip assigned leaves the music unchanged.
            if (swappedClip != null)
            {
                musicManager.instance.startSwap(swappedClip);
            }
            break;

            case musicMode.noChange:

            break;
        }

    }

    //RETRY
    public void retryGame()
    {
        if (taltevioMode == true)
        {
            // Retry costs one hour on the clock, stored before reloading.
            ow_clock.instance.addTime(1, 0);
            ow_clock.storeTime();
            ow_clock.instance.setTimeRate(clock.t.o1);
        }

        transition.instance.sTransNXSCN(lvlString);
    }

    //RETURN TO MENU///////
    public void returnToMenu()
    {
        transition.instance.sTransNXSCN("menu");
    }
}
