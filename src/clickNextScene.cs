/*
 * Saves nexSCEN, or "intro" when isFinal is set, under the saved-scene key at start. On the first
 * LMB press it runs the long transition to nexSCEN with a sting and a music fade.
 */
using UnityEngine;

public class clickNextScene : MonoBehaviour
{
    // Start is called before the first frame update
    string final = "intro";

    public string nexSCEN;

    public bool isFinal;

    private bool didJob;

    void Start()
    {
        if (isFinal == false)
            {
                PlayerPrefs.SetString("XXUOPMNAHZZ", nexSCEN);
            }
            else
            {
                PlayerPrefs.SetString("XXUOPMNAHZZ", final);
            }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("LMB") && !didJob)
        {
            if(isFinal)
            {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            }

            // After the first press didJob blocks later presses, so the transition and sting fire
            // once.
            didJob = true;
                transition.instance.sLongTransitionNextScene(nexSCEN);
                soundManager.instance.playHStartSting();
                musicManager.instance.startFout();
        }
    }
}
