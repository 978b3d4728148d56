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
        cashObj = GameObject.Find("cashObj");
    }

    void Update()
    {
        if (ow.enabled == true && ow.index == cashIndex)
        {
            soundManager.instance.playCashSting();


            vars.addCash(cashToAdd);
            cashObj.SetActive(true);
            // Destroying the dialogue object stops the payout repeating next frame.
            Destroy(ow.gameObject);
        }
    }
}
