/*
 * Shows one of four character objects according to the static cSelect. Values 1, 2 and 3 pick that
 * index, and any other value, including 0 or a negative, shows index 0. ChangeChar must be called
 * after cSelect changes, and pCharacters needs at least four entries.
 */
using UnityEngine;

public class owh : MonoBehaviour
{

    public GameObject[] pCharacters;

    public static int cSelect;

    public static bool isSelecting;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ChangeChar()
    {
        switch(cSelect)
        {
            case(3):
            pCharacters[3].SetActive(true);
            pCharacters[2].SetActive(false);
            pCharacters[1].SetActive(false);
            pCharacters[0].SetActive(false);
            break;

            case(2):
            pCharacters[3].SetActive(false);
            pCharacters[2].SetActive(true);
            pCharacters[1].SetActive(false);
            pCharacters[0].SetActive(false);
            break;

            case(1):
            pCharacters[3].SetActive(false);
            pCharacters[2].SetActive(false);
            pCharacters[1].SetActive(true);
            pCharacters[0].SetActive(false);
            break;

            // For example, cSelect 5 falls through to this case and shows pCharacters[0].
            default:
            pCharacters[3].SetActive(false);
            pCharacters[2].SetActive(false);
            pCharacters[1].SetActive(false);
            pCharacters[0].SetActive(true);
            break;
        }
    }
}
