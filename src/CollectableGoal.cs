/*
 * Counts collected items in a static counter that every instance shares. Once the count equals
 * maxItems, it shows the win text, plays the attached audio and starts a countdown from timeWait.
 * Add is static, so collectors can raise the count without holding a reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectableGoal : MonoBehaviour
{
    public int maxItems;

    public static int itemCol;

    public Transform winText;

    private float Wait;
    public float timeWait;

    private bool isDone;

    AudioSource congratsAudio;

    public Text itemText;

    // Start is called before the first frame update
    void Start()
    {
        congratsAudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(isDone == true)
        {
            if(Wait > 0)
            {
                Wait -= Time.deltaTime;
            }
        }

        // The !isDone check makes EndMission run only once, and the test is for equality, so the
        // mission ends only when the count lands exactly on maxItems.
        if(itemCol == maxItems && !isDone)
        {
            EndMission();
        }


    }

    public static void Add()
    {
        itemCol++;
    }

    void EndMission()
    {
        winText.gameObject.SetActive(true);
        Wait = timeWait;
        isDone = true;

        congratsAudio.Play();

    }
}
