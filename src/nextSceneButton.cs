/*
 * One of three end-of-day buttons, chosen by buttonType and also triggered by input 1, 2 or 3.
 * Next day starts the long transition at once and hides the parent's children through nxDayCont.
 * Either retry opens the confirmation panel and hands the panel's yes button the retry scene.
 * LateUpdate copies the panel's active state into confirming, which Update checks before reading
 * input.
 */
using UnityEngine;

public class nextSceneButton : MonoBehaviour
{
    public enum btn { nxDay,retryDay,retryWeek};
    public btn buttonType;

    public int chNo;

    public string nxtDayScene;

    public string retryWeekScene;
    public string retryDayScene;

    private  nxDayCont nxd;

    private Transform parent;

    public GameObject preventHolder;
    public GameObject yesBtn;

    private preventingChangeButton pcg1, pcg2;
    private bool confirming;
    // Start is called before the first frame update
    void Start()
    {
        // Start expects this object to sit under an nxDayCont, and expects preventHolder and
        // yesBtn to each carry a preventingChangeButton.
        parent = this.transform.parent;
        nxd = parent.GetComponent<nxDayCont>();

        pcg1 = preventHolder.GetComponent<preventingChangeButton>();
        pcg2 = yesBtn.GetComponent<preventingChangeButton>();
    }

    // Update is called once per frame
    void Update()
    {
        // While the confirmation panel is open, or was at the end of the last frame, its own keys
        // act instead.
        if (confirming)
        {
            return;
        }
        if (Input.GetButtonDown("1") && buttonType == btn.nxDay)
        {
            click();
        }

        if (Input.GetButtonDown("2") && buttonType == btn.retryDay)
        {
            click();
        }

        if (Input.GetButtonDown("3") && buttonType == btn.retryWeek)
        {
            click();
        }
    }

    void LateUpdate()
    {
        confirming = preventHolder.activeSelf;
    }

    public void click()
    {
        switch (buttonType)
        {
            case btn.nxDay:
                transition.instance.sLongTransitionNextScene(nxtDayScene);
                nxd.disableOtherButtons();
            break;

            case btn.retryDay:
                preventHolder.SetActive(true);
                // No scene loads here; the retry happens only if the panel's yes is chosen, and no
                // just closes the panel.
                pcg2.modifyYes(retryDayScene);
            break;

            case btn.retryWeek:
                preventHolder.SetActive(true);
                pcg2.modifyYes(retryWeekScene);
            break;
        }
    }
}
