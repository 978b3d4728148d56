/*
 * Chapter select row. A and D move selectINT with wrap-around. RMB fades out through
 * MetaController.ANIM1 and returns to the main menu after time seconds. LMB sets isConfirming,
 * which hides the selector and shows the chosen entry of dialogs. DIALOG reads isConfirming and
 * calls ReturnDialog to cancel, so dialogs needs at least as many entries as selectPoints.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuB : MonoBehaviour
{
    public string LevelName;
    MetaController MC;
    public float selectSpeed;
    public int selectINT;
    public Transform SelectorUI;
    public Transform[] selectPoints;
    public float time;
    public bool isConfirming;
    int FINALINT;
    int STARTINT;
    public GameObject[] dialogs;
    private void Awake()
    {
        MC = GameObject.Find("META").GetComponent<MetaController>();
        FINALINT = selectPoints.Length - 1;
        STARTINT = 0;
        isConfirming = false;
        PointerSelect();
    }

    private void Update()
    {
        if (selectINT > FINALINT)
        {
                selectINT = 0;
        }
        if(selectINT < STARTINT)
        {
            selectINT = FINALINT;
        }

        if (isConfirming == false)
        {
            if (Input.GetButtonDown("RMB"))
            {
                MC.ANIM1 = true;
                Invoke("Return", time);
                // The selection is reset to the first chapter as the return is scheduled.
                selectINT = STARTINT;
            }

            if (Input.GetButtonDown("A"))
            {
                selectINT -= 1;
                if (selectINT < STARTINT)
                {
                    selectINT = FINALINT;
                }
            }

            if (Input.GetButtonDown("D"))
            {
                selectINT += 1;
                if (selectINT > FINALINT)
                {
                    selectINT = 0;
                }
            }



            PointerSelect();

            if (Input.GetButtonDown("LMB"))
            {
                isConfirming = true;
            }

            // Runs every frame while browsing, keeping the current dialog hidden and the selector
            // shown.
            SelectorUI.gameObject.SetActive(true);
            dialogs[selectINT].SetActive(false);
        }
        else if (isConfirming == true)
        {
            SelectorUI.gameObject.SetActive(false);
            dialogs[selectINT].SetActive(true);
        }
    }

    void PointerSelect()
    {
        SelectorUI.position = Vector3.Lerp(SelectorUI.position, selectPoints[selectINT].position, selectSpeed * Time.deltaTime);
    }

    void Return()
    {
        MC.ChangeToMainMenu();
    }

    public void ReturnDialog()
    {
        // Hides only the dialog of the current selection; the caller clears isConfirming.
        dialogs[selectINT].SetActive(false);
    }
}
