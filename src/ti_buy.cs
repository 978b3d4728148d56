/*
 * Handles a buy point for upgrades: a Player entry shows the connect prompt, and LMB, while not
 * mid-purchase, calls Upgrade_buy, which resumes the game and, with at least 500 cash, calls
 * vars.lvlUp. Once vars.outfit reaches 9, the collider and ui are switched off every frame.
 */
using UnityEngine;

public class ti_buy : MonoBehaviour
{
    public static ti_buy instance;
    public bool isChecking;
    public bool bBike;
    public bool isIn;
    public GameObject ui;
    public GameObject connect;
    CapsuleCollider col;
    void Awake()
    {
        instance = this;
        // Overrides any Inspector value: ui is always the first child.
        ui = transform.GetChild(0).gameObject;
    }
    // Use this for initialization
    void Start()
    {
        col = GetComponent<CapsuleCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        if (vars.outfit >= 9)
        {
            col.enabled = false;
            ui.SetActive(false);
            return;
        }
        if (isIn)
        {
            if (!isChecking)
            {
                if (Input.GetButtonDown("LMB"))
                {
                    Upgrade_buy();
                }
            }
        }


    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            connect.SetActive(true);
            isIn = true;
        }
    }

    void OnTriggerExit()
    {
        connect.SetActive(false);
        isIn = false;
    }

    /// <summary>
    /// Sets isChecking, which makes Update ignore LMB, then shows ui and blocks pausing.
    /// </summary>
    public void isPurchasing(bool isBike)
    {
        isChecking = true;
        ui.SetActive(true);
        if (metaCont.META != null)
        {
            metaCont.META.cannotPause = true;
        }
        isIn = false;
    }

    void Bike_buy()
    {
        PlayerPrefs.SetInt("hasBike", 1);
    }

    void Upgrade_buy()
    {
        if (metaCont.isPaused)
        {
            metaCont.META.Play();
        }
        isIn = false;
        connect.SetActive(false);
        // The threshold is inclusive: 500 cash passes, while 499 returns before lvlUp and leaves
        // cannotPause as it was.
        if (vars.cash < 500)
        {
            return;
        }
        vars.lvlUp();
        if (metaCont.META != null)
        {
            metaCont.META.cannotPause = false;
        }

    }
}
