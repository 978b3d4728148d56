/*
 * Shows alertUI while an Enemy-tagged collider stays in this trigger and PlayerS.isLooking is
 * true. Hides it when such a collider leaves.
 */
using UnityEngine;

public class trig_Alert : MonoBehaviour
{
    public bool isAlert;
    public GameObject alertUI;
    
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy") && PlayerS.isLooking)
        {
            alertUI.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            alertUI.SetActive(false);
        }
    }
}
