/*
 * Shows or removes menu buttons according to saved progress. In challenge mode, Start reads three
 * stored keys and activates each button whose key holds its expected value. When all three match,
 * it also activates both h4 buttons and triggers the Steam "challenge" achievement. Otherwise it
 * reads chapter progress from "chp" and destroys the buttons not yet reached. With debug on,
 * Update writes the expected values on inputs 1 to 3, and G reloads challengeMenu.
 */
using UnityEngine;
using Steamworks;
using Steamworks.Data;

public class changeMenuProgress : MonoBehaviour
{
    public bool isChallengeMenu;

    public bool debug;

    private int currHypothesis;

    private int c1, c2, c3;

    public GameObject button1, button2, button3, h4BTN,h4BTN2;
    // Start is called before the first frame update
    void Start()
    {
        if (isChallengeMenu == true)
        {
            c1 = PlayerPrefs.GetInt("OYIZXN", 0);
            c2 = PlayerPrefs.GetInt("TINNIOPXT", 0);
            c3 = PlayerPrefs.GetInt("XNPPPXYZ", 0);

            // Any value other than the expected one becomes 0 locally, so only exact matches
            // unlock a button and pass the all-three check below.
            if (c1 != 54)
            {
                c1 = 0;
            }
            else if (c1 == 54)
            {
                button1.SetActive(true);
            }

            if (c2 != 99)
            {
                c2 = 0;
            }
            else if (c2 == 99)
            {
                button2.SetActive(true);
            }

            if (c3 != 36)
            {
                c3 = 0;
            }
            else if (c3 == 36)
            {
                button3.SetActive(true);
            }

            if (c1 == 54 && c2 == 99 && c3 == 36)
            {
                h4BTN.SetActive(true);
                h4BTN2.SetActive(true);
                Achievement ac = new Achievement("challenge");
                ac.Trigger(true);
            }

            return;
            
        }
        currHypothesis = PlayerPrefs.GetInt("chp", 0);

        // Because of the clamp, a chapter of 3 or more keeps all three buttons; 2 keeps only
        // button1, and 0, 1 or a negative value destroys all three.
        if (currHypothesis >= 3)
        {
            currHypothesis = 3;
        }

        switch (currHypothesis)
        {
            case 2:
            Destroy(button2);
            Destroy(button3);
            break;

            case 3:
            
            break;

            default:
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
            break;
        }
    }

    void Update()
    {
        if (!debug)
        {
            return;
        }
        
        if (Input.GetButtonDown("1"))
        {
            PlayerPrefs.SetInt("OYIZXN", 54);
        }

        if (Input.GetButtonDown("2"))
        {
            PlayerPrefs.SetInt("TINNIOPXT", 99);
        }
        
        if (Input.GetButtonDown("3"))
        {
            PlayerPrefs.SetInt("XNPPPXYZ", 36);
        }

        if (Input.GetButtonDown("G"))
        {
            transition.instance.sTransNXSCN("challengeMenu");
        }
    }
}
