/*
 * On Awake, deletes saved progress keys chosen by the chapter setting. Chapters 1, 3, 4 and 5 lose
 * the cash key; chapter 2 loses the three objective keys and has daySetter's mission flags zeroed.
 * With debug on, Update shows the current objective keys in three Text fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Facepunch.Steamworks;

public class cleanConditions : MonoBehaviour
{
    private bool cleaned;
    public bool debug;

    public enum ch
    {
        ch1,
        ch2,
        ch3,
        ch4,
        ch5,
    }

    public ch chapter;

    public Text key1, key2, key3;
    void Awake()
    {
        cleanCond();
    }

    void Update()
    {
        if (debug)
        {
            // Missing keys display as 0 because of the default passed to GetInt.
            key1.text = PlayerPrefs.GetInt("o1f", 0).ToString();
            key2.text = PlayerPrefs.GetInt("o2f", 0).ToString();
            key3.text = PlayerPrefs.GetInt("o3f", 0).ToString();
        }
    }

    void cleanCond()
    {
        switch (chapter)
        {
            case ch.ch1:
                if (PlayerPrefs.HasKey("cash")) { PlayerPrefs.DeleteKey("cash"); }
                break;
            
            case ch.ch2:
                // Deleting the keys, rather than setting them to 0, makes later GetInt calls fall
                // back to their own defaults, which ch2 and ch2_faceChange give as 0.
                if (PlayerPrefs.HasKey("o1f")) { PlayerPrefs.DeleteKey("o1f"); }
                if (PlayerPrefs.HasKey("o2f")) { PlayerPrefs.DeleteKey("o2f"); }
                if (PlayerPrefs.HasKey("o3f")) { PlayerPrefs.DeleteKey("o3f"); }

                daySetter.mission1 = 0;
                daySetter.mission2 = 0;
                daySetter.mission3 = 0;
                
                break;

            case ch.ch3:
                if (PlayerPrefs.HasKey("cash")) { PlayerPrefs.DeleteKey("cash"); }
                break;

            case ch.ch4:
                if (PlayerPrefs.HasKey("cash")) { PlayerPrefs.DeleteKey("cash"); }
                break;
            
            case ch.ch5:
                if (PlayerPrefs.HasKey("cash")) { PlayerPrefs.DeleteKey("cash"); }
                break;
        }
    }
}
