/*
 * Runs a two-choice confirm prompt that acts only while menuB's isConfirming is set. A and D
 * toggle the choice between 0 and 1 with wrap-around. LMB on 1 starts the MetaController fade and
 * loads the scene named by level after time seconds. LMB on 0, or RMB, clears the flag and asks
 * menuB to hide its dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DIALOG : MonoBehaviour
{
    public string level;
    public float selectSpeed;
    public Transform[] selectPointsC;
    public int selectINTC;
    public Transform selectUI;
    menuB mB;
    MetaController MC;
    public float time;
    void Awake()
    {
        MC = GameObject.Find("META").GetComponent<MetaController>();

        PointerSelect();
        mB = GameObject.Find("MenuB").GetComponent<menuB>();
    }

    // Update is called once per frame
    void Update()
    {
        if(mB.isConfirming == true)
        {
            // Wrapping keeps selectINTC in 0..1 even if it is set out of range in the inspector.
            // selectPointsC needs at least two entries.
            if(selectINTC > 1)
            {
                selectINTC = 0;
            }
            if(selectINTC < 0)
            {
                selectINTC = 1;
            }

            if (Input.GetButtonDown("A"))
            {
                selectINTC -= 1;
                if (selectINTC < 0)
                {
                    selectINTC = 1;
                }
            }
            if (Input.GetButtonDown("D"))
            {
                selectINTC += 1;
                if (selectINTC > 1)
                {
                    selectINTC = 0;
                }
            }

            if (Input.GetButtonDown("LMB") && selectINTC == 1)
            {
                MC.ANIM2 = true;
                // The load is delayed so the fade set through ANIM2 can play before the scene load
                // starts.
                Invoke("levelChange", time);
            }
            else if(Input.GetButtonDown("LMB") && selectINTC == 0)
            {
                mB.isConfirming = false;
                mB.ReturnDialog();
            }
            
            if (Input.GetButtonDown("RMB"))
            {
                mB.isConfirming = false;
                mB.ReturnDialog();
            }

            // The pointer eases toward its target only while confirming; the rest of the time it
            // stays where it is.
            PointerSelect();
        }
    }

    void PointerSelect()
    {
        selectUI.position = Vector3.Lerp(selectUI.position, selectPointsC[selectINTC].position, selectSpeed * Time.deltaTime);
    }

    void levelChange()
    {
        SceneManager.LoadSceneAsync(level);
    }
}
