/*
 * Tracks whether a Player-tagged collider is inside its trigger, and any collider leaving clears
 * the flag. At Start the object destroys itself once the saved "lvl" is 6 or more.
 */
using UnityEngine;

public class buying_upgrades : MonoBehaviour
{

    public bool isIn;
    public float clothPrice;

    private void Start()
    {
        if (PlayerPrefs.GetInt("lvl", 0) >= 6)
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
