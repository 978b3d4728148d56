/*
 * Toggles the fpCont component on the assigned object with the G button. It starts disabled, so
 * nothing moves until the first press.
 */
using UnityEngine;
using Facepunch.Steamworks;

public class gc : MonoBehaviour
{
    public Transform fpObj;
    private fpCont fp;
    public bool playing;
    // Start is called before the first frame update
    void Start()
    {
        fp = fpObj.GetComponent<fpCont>();

        fp.enabled = false;
        playing = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("G"))
        {
            // playing mirrors fp.enabled, and each press flips both together.
            if (playing)
            {
                endCont();
            }
            else
            {
                startCont();
            }
        }
    }

    void startCont()
    {
        playing = true;
        fp.enabled = true;
    }

    void endCont()
    {
        playing = false;
        fp.enabled = false;
    }
}
