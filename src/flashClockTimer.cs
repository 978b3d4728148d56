/*
 * Each frame, copies into this Text either the shared clock's text or, when isCash is set, the
 * cash value from vars.
 */
using UnityEngine;
using UnityEngine.UI;

public class flashClockTimer : MonoBehaviour
{
    public Text t;

    public bool isCash;

    private void Awake()
    {
        t = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isCash == false)
        {
        // With no clock instance the text keeps its last value.
        if (ow_clock.instance != null)
        {
            t.text = ow_clock.instance.clockT.text;
        }
        }
        else
        {
            t.text = vars.cash.ToString();
        }
    }
}
