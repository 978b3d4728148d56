using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the closing panel once when the clock reaches 19:30.
/// </summary>
public class dayClosingOut : MonoBehaviour
{
    int h = 19;
    int m = 30;

    public Transform main;

    bool dayClosing;

    public AudioClip closingTime;
    // Start is called before the first frame update
    void Start()
    {
        main = this.transform.GetChild(0);
    }

    // Update is called once per frame
    void Update()
    {
        // Needs an exact match of hours and minutes; if the clock skips that minute, the panel
        // never opens.
        if (h == ow_clock.hours && m == ow_clock.minutes && dayClosing == false)
        {
            dayClosing = true;
            main.gameObject.SetActive(true);
        }
    }
}
