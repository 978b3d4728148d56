using UnityEngine;

/// <summary>
/// Player-entry trigger under an outfitSwapCont parent; clicking does nothing yet.
/// </summary>
public class outfitSwap : MonoBehaviour
{
    public bool isIn;
    outfitSwapCont osc;

    // Start is called before the first frame update
    void Start()
    {
        osc = transform.parent.GetComponent<outfitSwapCont>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isIn)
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
