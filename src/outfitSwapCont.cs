/*
 * Shows its first child, the trigger, only once the saved "outfit" value reaches outfitNo. Start
 * hides the trigger for outfits not yet bought. Update polls PlayerPrefs every frame and
 * re-enables the trigger after the value rises.
 */
using UnityEngine;

public class outfitSwapCont : MonoBehaviour
{
    public bool isIn;
    public int outfitNo;

    public GameObject trigger;

    private void Awake()
    {
        trigger = transform.GetChild(0).gameObject;
    }

    private void Start()
    {
        if (PlayerPrefs.GetInt("outfit", 0) < outfitNo)//if outfit has not been bought, set to inactive
        {
            trigger.SetActive(false);
        }
    }

    private void Update()
    {
        if(PlayerPrefs.GetInt("outfit", 0) >= outfitNo && trigger.activeInHierarchy == false)
        {
            trigger.SetActive(true);
        }
    }
}
