/*
 * Scene exit point: entering the trigger shows connectUI, and a left click while inside unpauses,
 * stores the clock, starts the transition to nxScene and plays a sting.
 */
using UnityEngine;

public class h3_mission : MonoBehaviour
{
    bool isIn, choosing;
    public string nxScene;

    public GameObject connectUI, preloadUI;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(isIn == true)
        {
            if(Input.GetButtonDown("LMB"))
            {
                if(metaCont.isPaused == true)
                {
                    metaCont.META.Play();
                }
                ow_clock.storeTime();
                transition.instance.sTransNXSCN(nxScene);
                soundManager.instance.playHStartSting();
                connectUI.SetActive(false);
               
            }
        }
    }

    /// <summary>
    /// Any collider entering counts, with no tag check.
    /// </summary>
    private void OnTriggerEnter(Collider other) {
        connectUI.SetActive(true);
        isIn = true;
    }

    private void OnTriggerExit() {
        connectUI.SetActive(false);
        isIn = false;
    }
}
