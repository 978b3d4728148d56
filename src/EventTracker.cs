/*
 * Holds static event-chain state shared by every step: the language number, a shared audio source,
 * and the current, previous and next event ids as numbers and as strings. Awake resets the ids and
 * sets instance and aud, so it has to run before any step uses them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EventTracker : MonoBehaviour
{
    public static int langNo;
    public Actor[] actors;
    public static EventTracker instance;
    public static AudioSource aud;
    public static int currentEvent, previousEvent, nextEvent;
    public static string curr, prev, nex;
    public static EventStarter evs;

    public bool testLang;

    private void Awake()
    {
        if (testLang)
        {
            langNo = 1;
        }
        else
        {
            // Only language 1 is kept; any other stored value becomes 0.
            langNo = PlayerPrefs.GetInt("lang", 0);
            if(langNo != 1)
            {
                langNo = 0;
            }
        }
        currentEvent = 0;
        previousEvent = 0;
        nextEvent = 0;
        instance = this;
        aud = GetComponent<AudioSource>();
    }

    private void Start()
    {
        if (langNo == 1)
        {
            fontSwap.swapFont();
        }
    }

    /// <summary>
    /// Example: with currentEvent 0, previous is clamped from -1 to 0 and next is 1, so nex is "1",
    /// the object name that animEvents.nextEvent looks up.
    /// </summary>
    public static void setIDs(EventStarter nxEVS)
    {
        evs = nxEVS;
        previousEvent = currentEvent - 1;
        nextEvent = currentEvent + 1;
        if(previousEvent < 0)
        {
            previousEvent = 0;
        }
        curr = currentEvent.ToString();
        prev = previousEvent.ToString();
        nex = nextEvent.ToString();

    }

}
