/*
 * Starts a hypothesis from a UI click or, when buttonNo is 1 or 2, from the matching numbered
 * input. startHypothesis locks and hides the cursor and disables the Button. It then either runs
 * the shared long scene transition or activates the fader object and fades the music out.
 */
using UnityEngine;
using UnityEngine.UI;
using Steamworks.Data;
public class buttonStartHypothesis : MonoBehaviour
{
    public bool usesStockTransition;
    public bool trueHStart;

    public string nextScene;

    public int buttonNo;

    private Button btn;

    public GameObject faderOut;
    private Animator fadeOut;

    private Animator button;
    void Awake()
    {
        // trueHStart frees and shows the cursor on load; startHypothesis later locks it again.
        if(trueHStart == true)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
        if(usesStockTransition == false)
        {
            // faderOut is read only when the stock transition is off, so it may stay unassigned in
            // stock mode.
            fadeOut = faderOut.GetComponent<Animator>();
        }
        btn = GetComponent<Button>();
        button = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Zero turns the keyboard shortcut off; only values 1 and 2 match an input.
        if (buttonNo == 0)
        {
            return;
        }

        if (Input.GetButtonDown("1") && buttonNo == 1)
        {
            startHypothesis();
        }

        if (Input.GetButtonDown("2") && buttonNo == 2)
        {
            startHypothesis();
        }
    }

    public void startHypothesis()
    {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            if (usesStockTransition == true)
            {
                if(button != null)
                button.SetTrigger("a");

                transition.instance.sLongTransitionNextScene(nextScene);
                soundManager.instance.playHStartSting();
                btn.enabled = false;
            }
            else
            {
                faderOut.SetActive(true);
                btn.enabled = false;
                soundManager.instance.playHStartSting();
                musicManager.instance.startFout();
            }
    }
}
