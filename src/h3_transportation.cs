/*
 * Fast-travel station: when the Player-tagged object enters, a prompt appears, and a left click
 * opens a menu that frees the cursor, freezes time and the player, and blocks pausing. Keys 1 to 3
 * or a call to transport pick a destination from loc, and right click closes the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class h3_transportation : MonoBehaviour
{
    public int transportID;
    public Transform[] loc;
    public GameObject connectCanv, transportCanv;
    public Button[] buttons;
    bool isIn, uiOpen;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isIn == true)
        {
            if (Input.GetButtonDown("LMB"))
            {
             //once they've decided to open the menu they have to be able to use the mouse
             openUI();
            }     
        }

        if(uiOpen == true)
        {
            // Reapplied every frame while the menu is open, so the cursor stays usable.
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            //close the UI
            if(Input.GetButtonDown("RMB"))
            {
                exitUI();
            }

            //keyboard hotkeys for the destinations
            if(Input.GetButtonDown("1"))
            {
                transport(0);
            }

            if(Input.GetButtonDown("2"))
            {
                transport(1);
            }

            if(Input.GetButtonDown("3"))
            {
                transport(2);
            }

         }
    }

    private void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.CompareTag("Player"))
        {
            isIn = true;
            connectCanv.SetActive(true);
        }
        
    }

    private void OnTriggerExit() {
        connectCanv.SetActive(false);
        transportCanv.SetActive(false);
        isIn = false;
    }

    void openUI()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
       
       // An existing pause is ended through META.Play first; isPaused is then set directly while
       // cannotPause is on.
       if(metaCont.isPaused == true)
       {
        metaCont.META.Play();
       }
   
     
        metaCont.META.cannotPause = true;
        connectCanv.SetActive(false);
        transportCanv.SetActive(true);
        PlayerS.inEvent = true;
        metaCont.isPaused = true;   
        PlayerS.instance.disableRB();
        // Update still runs at timeScale 0, so the menu keys keep working.
        Time.timeScale = 0f;
        uiOpen = true;
    }

    void exitUI()
    {
        metaCont.META.cannotPause = false;
        PlayerS.inEvent = false; 
        transportCanv.SetActive(false);
        metaCont.isPaused = false;
        PlayerS.instance.enableRB();
        Time.timeScale = 1f;
        uiOpen = false;
        
        // Clearing isIn means the menu only reopens after leaving and re-entering the trigger.
        isIn = false;
    }

    public void transport(int id)
    {
        // Choosing this station's own transportID does nothing and keeps the menu open; otherwise
        // the menu is closed first, restoring time and physics, before the transition.
        if(id == transportID)
        {
            return;
        }
        else
        {
            exitUI();
            soundManager.instance.playAttack();
            transition.instance.sTransPosition(loc[id]); 
        }
    }
}
