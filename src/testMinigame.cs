using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Test harness: a click adds 100 points, space pays out the current score.
/// </summary>
public class testMinigame : MonoBehaviour
{

    public Text plTxt; 

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        plTxt.text = sideActivityScore.instance.currScore.ToString();
        if (Input.GetButtonDown("LMB"))
        {
            sideActivityScore.instance.addScoreVariable(100);
        }
        if (Input.GetButtonDown("SPC"))
        {
            sideActivityEnd.instance.payout(sideActivityScore.instance.currScore);
        }
    }
}
