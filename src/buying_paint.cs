/*
 * A trigger zone for buying paint. While a Player-tagged collider is inside, an LMB press with
 * vars.cash of at least paintCost calls ti_buy.instance.isPurchasing(true). The cost is only
 * compared here and not deducted. The object destroys itself once the saved "paintCanNo" exceeds
 * 3.
 */
using UnityEngine;

public class buying_paint : MonoBehaviour
{
    public bool isIn;
    public float paintCost;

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
                if (vars.cash >= paintCost)
                {
                    ti_buy.instance.isPurchasing(true);                    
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
