/*
 * A trigger zone for buying an outfit. While a Player-tagged collider is inside, an LMB press with
 * vars.cash of at least outfitCost calls ti_buy.instance.isPurchasing(false). At Start the object
 * destroys itself once the saved "paintCanNo" exceeds 3.
 */
using UnityEngine;

public class buying_outfit : MonoBehaviour
{
    public bool isIn;
    public float outfitCost;

    private void Start()
    {
        if (PlayerPrefs.GetInt("paintCanNo", 0) > 3)
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        if(isIn)
        {
            if (Input.GetButtonDown("LMB"))
            {
                if (vars.cash >= outfitCost)
                {
                    ti_buy.instance.isPurchasing(false);                    
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isIn = true;
        }
    }

    void OnTriggerExit()
    {
        isIn = false;
    }

}
