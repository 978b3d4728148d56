using UnityEngine;
using UnityEngine.UI;
using Facepunch.Steamworks;

/// <summary>
/// Gives one random fortune on the first G press. Later presses are ignored.
/// </summary>
public class fortuneGiver : MonoBehaviour
{
    public string[] fortunes;
    private bool gaveFortune;
    public GameObject fortuneObj;
    private Transform txtHolder;
    public Text fortuneText;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("G") && !gaveFortune)
        {
            giveFortune();
        }
    }

    void giveFortune()
    {
        gaveFortune = true;
        // The int overload excludes the maximum, so every index is valid. An empty array still
        // makes the read below throw.
        int i = Random.Range(0, fortunes.Length);
        fortuneText.text = fortunes[i];
        fortuneObj.SetActive(true);
    }
}
