/*
 * Shows the end-of-round payout. changePayoutText writes the amount, shows the UI, hides the given
 * minigame and sets time scale to zero. From then on, each LMB press starts transition 1, since
 * Update still runs while time is frozen.
 */
using UnityEngine;
using UnityEngine.UI;

public class endGamePromptCH3 : MonoBehaviour
{
    public Text PAYOUT;
    public bool promptOpen;
    public GameObject minigame, UI;

    public static endGamePromptCH3 instance;

    private void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (promptOpen == true && Input.GetButtonDown("LMB"))
        {
            transition.instance.StartTrans(1);
        }
    }

    public void changePayoutText(float PAYOUTAMT, GameObject mg)
    {
        PAYOUT.text = PAYOUTAMT.ToString();
        UI.SetActive(true);
        minigame = mg;
        minigame.SetActive(false);
        promptOpen = true;
        Time.timeScale = 0;
    }
}
