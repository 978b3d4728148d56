/*
 * While a Player-tagged collider is inside, each LMB press asks the transition to move to
 * nextArea; isIn is cleared by any exit, not by the move itself.
 */
using UnityEngine;

public class transportArea : MonoBehaviour
{
    public bool isIn;
    public Transform nextArea;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isIn)
        {
            if (Input.GetButtonDown("LMB"))
            {
                transition.instance.sTransPosition(nextArea);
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
