/*
 * Holds character-select state. A static isChoosing flag, set from outside, lets a left click
 * activate the entry of players chosen by index. Start caches the window and loading UI animators.
 */
using UnityEngine;

public class Safehouse : MonoBehaviour
{
    public static bool isChoosing;
    public int index;
    public Transform windowStuff;
    private Animator UIAnim;
    public Transform loadingUI;
    private Animator loadingAnim;
    public Transform cam;
    public Transform[] viewPoints;
    public GameObject[] players;
    public Transform[] spawnPos;
    private AudioSource uiAudio;
    public float delayChange;
    private float delayChangeA;

    // Start is called before the first frame update
    void Start()
    {
        UIAnim = windowStuff.GetComponent<Animator>();
        loadingAnim = loadingUI.GetComponent<Animator>();   
    }

    // Update is called once per frame
    void Update()
    {
        if (isChoosing)
            if (Input.GetButtonDown("LMB"))
                chooseChar(index);
    }

    void FixedUpdate()
    {

    }

    void chooseChar(int index)
    {
        // Indexes 1 to 3 activate that entry. Any other value, negative or above 3, falls to
        // players[0], so index 7 shows players[0]. Case 3 needs players to hold at least four
        // entries.
        switch (index)
        {
            case 3:
                players[3].SetActive(true);
                break;

            case 2:
                players[2].SetActive(true);
                break;

            case 1:
                players[1].SetActive(true);
                break;

            default:
                players[0].SetActive(true);
                break;
        }
    }
}
