/*
 * Marks the end of a level. When the player enters, it fades music, plays aud, shows confirmUI,
 * blocks pausing and records challenge and mission progress; after waitTime seconds a left click
 * moves on. With a nonzero missionID the click goes to m.returnToOWS2; otherwise it transitions to
 * nextScene and plays a start sting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facepunch.Steamworks;

public class trig_EndArea : MonoBehaviour
{
    public GameObject objDisable, objEnable, confirmUI;
    public string nextScene;
    public bool isTaltevio, canClick, clicked;
    public float waitTime = 2f;
    public int missionID, challengeID;
    public AudioClip aud;
    public mef m;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (canClick && Input.GetButtonDown("LMB") && !clicked)
        {
            loadNextScene();
        }
    }

    void loadNextScene()
    {
        // clicked is set in both branches, so Update runs this only once.
        if (missionID != 0)
        {
            m.returnToOWS2();
            clicked = true;
        }
        else
        {
            clicked = true;
            transition.instance.sTransNXSCN(nextScene);
            soundManager.instance.playHStartSting();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (missionID != 0)
            {
                // The clock is stored on entry, ahead of the mission checks below.
                ow_clock.storeTime();
            }
            
            musicManager.instance.startFout();
            soundManager.instance.playCustomSound(aud);
            confirmUI.SetActive(true);

            // Taltevio scenes use jMetaCont and disable their player objects only where present;
            // other scenes block pausing through metaCont.
            if (isTaltevio)
            {
                jMetaCont.instance.cannotPause = true;
                if (TaltevioPlayer.instance != null) { TaltevioPlayer.instance.enabled = false; }
                if (PlayerS.instance != null) { PlayerS.instance.disableRB(); }
                
            }
            else
            {
                metaCont.META.cannotPause = true;
            }

            // Each challengeID from 1 to 3 writes a fixed value under its own key; other IDs write
            // nothing.
            switch (challengeID)
            {
                case 1:
                    PlayerPrefs.SetInt("OYIZXN", 54);                    
                    break;
                case 2:
                    PlayerPrefs.SetInt("TINNIOPXT", 99);
                    break;
                case 3:
                    PlayerPrefs.SetInt("XNPPPXYZ", 36);
                    break;
            }

            switch (missionID)
            {
                case 1:
                    daySetter.mission1 = 1;
                    // The mission flag is always set, but the saved objective key is written only
                    // when daySetter.day is not 2 and ow_clock.hours equals 20.
                    if (daySetter.day != 2 && ow_clock.hours == 20) { PlayerPrefs.SetInt("o1f", 1); }
                    break;
                
                case 2:
                    daySetter.mission2 = 1;
                    if (daySetter.day != 2 && ow_clock.hours == 20) { PlayerPrefs.SetInt("o2f", 1); }
                    break;
                
                case 3:
                    daySetter.mission3 = 1;
                    if (daySetter.day != 2 && ow_clock.hours == 20) { PlayerPrefs.SetInt("o3f", 1); }
                    break;
            }
            
            // Nothing guards against re-entry, so each entry repeats these steps and starts
            // another wait.
            StartCoroutine(waitTilClickEnable());
        }
    }

    IEnumerator waitTilClickEnable()
    {
        yield return new WaitForSeconds(waitTime);
        canClick = true;
    }
}
