using UnityEngine;

/// <summary>
/// Pays cashToAdd once when the attached dialogue reaches cashIndex.
/// </summary>
public class giveCashEvent : MonoBehaviour
{
    public float cashToAdd = 100f;
    public int cashIndex;

    public GameObject cashObj;
    DialogOW ow;

    void Awake()
    {
        ow = GetComponent<DialogOW>();
        if (cashObj == null)
        {
            cashObj = GameObject.Find("cashObj");
        }
    }

    void Update()
    {
        if (ow.enabled == true && ow.index == cashIndex)
        {
            soundManager.instance.playCashSting();


            vars.addCash(cashToAdd);
            cashObj.SetActive(true);
            // Turning this off stops the payout repeating next frame; the dialogue goes on.
            enabled = false;
        }
    }
}
