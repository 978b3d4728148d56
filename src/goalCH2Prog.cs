/*
 * Sets one objective image at start. objNo picks which stored key, image and sprite array to use,
 * and the image shows sprite 1 when that key holds 1, otherwise sprite 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class goalCH2Prog : MonoBehaviour
{
    public int objNo;

    public Sprite[] obj1Prog;
    public Sprite[] obj2Prog;
    public Sprite[] obj3Prog;

    public Image obj1;
    public Image obj2;
    public Image obj3;
    // Start is called before the first frame update
    void Start()
    {
        SETVIS();
    }

    void SETVIS()
    {
        // Values 0, 1 and 2 select objectives one to three; any other objNo leaves every image
        // unchanged.
        switch (objNo)
        {
            case 0:
            // GetInt returns 0 for a missing key, so an unsaved objective shows sprite 0. Each
            // array needs at least two entries.
            if (PlayerPrefs.GetInt("o1f") == 1)
            {
                obj1.sprite = obj1Prog[1];
            }
            else
            {
                obj1.sprite = obj1Prog[0];
            }
            break;

            case 1:
            if (PlayerPrefs.GetInt("o2f") == 1)
            {
                obj2.sprite = obj2Prog[1];
            }
            else
            {
                obj2.sprite = obj2Prog[0];
            }
            break;

            case 2:
            if (PlayerPrefs.GetInt("o3f") == 1)
            {
                obj3.sprite = obj3Prog[1];
            }
            else
            {
                obj3.sprite = obj3Prog[0];
            }
            break;
        }
    }


}
