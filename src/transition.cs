/*
 * Runs every covered transition in a scene: each start method stores its target in fields, sets
 * transType and fires an Animator trigger ("a", "nxS" or "lt"). finishTrans then performs the step
 * that matches transType. Because the target fields and transType are shared between starting and
 * finishing, a second start before finishTrans overwrites the first. Several starts also set
 * PlayerS.inEvent, and most finishing cases clear it again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Cameras;

public class transition : MonoBehaviour
{
    /// <summary>
    /// Applied by finishTrans case 2 through artwork.changeImg.
    /// </summary>
    public Sprite newIMG;
    /// <summary>
    /// The target rotation's yaw, which becomes the camera's look angle on arrival.
    /// </summary>
    public float y;
    public Animator anim;
    public static transition instance;
    // 0 : pos
    // 1 : nPos
    // 2 : nIMG
    // 3 : outfit
    // 4 : nEVNT
    // 5 : nScn
    // 6 : fSA
    // 7 : player look
    // 8 : switch models and pos
    // 9 : exit
    public Vector3 newPOS;
    public Quaternion newROT;
    public int transType;
    public int outfitToChange;
    public EventStarter evsMain;
    public string NEXT;
    public Image uiIMGtoSwap;
    /// <summary>
    /// Used only by case 8: objDis is hidden and objEn is shown.
    /// </summary>
    GameObject objDis;
    GameObject objEn;
    public GameObject player;
    public GameObject evnt;
    /// <summary>
    /// Assigned only when isWhite is set, so setToBlack needs isWhite.
    /// </summary>
    Image fade;
    public bool isWhite;
    public Sprite whiteFade;
    public Sprite blackFade;

    private void Awake()
    {
        // Keeps the child image's own sprite as blackFade before swapping in whiteFade, so
        // setToBlack can restore it.
        if (isWhite)
        {
            fade = transform.GetChild(0).GetComponent<Image>();
            blackFade = fade.sprite;
            fade.sprite = whiteFade;
        }
        // Found by name, so evnt is null if no object named "2DEVNT" exists.
        evnt = GameObject.Find("2DEVNT");
        instance = this;
        anim = GetComponent<Animator>();
    }

    /// <summary>
    /// Takes any type number; it is the only start method that can select case 1.
    /// </summary>
    public void StartTrans(int transID)
    {
        transType = transID;
        anim.SetTrigger("a");
    }

    /// <summary>
    /// Sets the type, fades music and plays the cover.
    /// </summary>
    public void sTransitionEndSideActivity()
    {
        transType = 6;
        musicManager.instance.startFout();
        anim.SetTrigger("a");
    }

    /// <summary>
    /// Before the cover plays, this disables the player's rigidbody and fades the music. It sets
    /// PlayerS.inEvent and blocks pausing on every meta controller that exists, so nothing can
    /// interrupt the scene change. The load itself happens in case 5.
    /// </summary>
    public void sTransNXSCN(string nxScn)
    {
        NEXT = nxScn;
        if (PlayerS.instance != null)
        {
            PlayerS.instance.disableRB();
        }
        musicManager.instance.startFout();
        transType = 5;
        anim.SetTrigger("nxS");
        PlayerS.inEvent = true;
        if (metaCont2D.instance != null)
        {
            metaCont2D.instance.cannotPause = true;
        }
        if (jMetaCont.instance != null)
        {
            jMetaCont.instance.cannotPause = true;
        }
        if (mgMetaCont.instance != null)
        {
            mgMetaCont.instance.cannotPause = true;
        }
        if (metaCont.META != null)
        {
            metaCont.META.cannotPause = true;
        }
    }
    /// <summary>
    /// A null nx is allowed here, unlike sTransEvent.
    /// </summary>
    public void sTransIMG(Sprite nIMG, EventStarter nx)
    {
        evsMain = nx;
        newIMG = nIMG;
        transType = 2;
        anim.SetTrigger("a");
    }

    public void sTransPosition(Transform newVec)
    {
        anim.SetTrigger("a");
        newPOS = newVec.position;
        newROT = newVec.rotation;
        // Example: a target rotated 90 degrees about Y gives y = 90, so after the move the camera
        // faces the way the target faces.
        y = newROT.eulerAngles.y;
        transType = 0;
        PlayerS.inEvent = true;
    }

    public void sTransOutfit(int oTC)
    {
        outfitToChange = oTC;
        anim.SetTrigger("a");
        transType = 3;
        PlayerS.inEvent = true;
    }

    public void sTransEvent(EventStarter evs)
    {
        evsMain = evs;
        anim.SetTrigger("a");
        transType = 4;
        PlayerS.inEvent = true;
    }

    /// <summary>
    /// Same setup as sTransNXSCN, but it fires the "lt" trigger instead of "nxS".
    /// </summary>
    public void sLongTransitionNextScene(string nxScn)
    {
        NEXT = nxScn;
        if (PlayerS.instance != null)
        {
            PlayerS.instance.disableRB();
        }
        musicManager.instance.startFout();
        transType = 5;
        anim.SetTrigger("lt");
        PlayerS.inEvent = true;
        if (metaCont2D.instance != null)
        {
            metaCont2D.instance.cannotPause = true;
        }
        if (jMetaCont.instance != null)
        {
            jMetaCont.instance.cannotPause = true;
        }
        if (mgMetaCont.instance != null)
        {
            mgMetaCont.instance.cannotPause = true;
        }
        if (metaCont.META != null)
        {
            metaCont.META.cannotPause = true;
        }
    }

    public void sTransitionLooking()
    {
        transType = 7;
        anim.SetTrigger("a");

    }

    public void sTransPosition(Transform newVec, GameObject disable, GameObject enable)
    {
        anim.SetTrigger("a");
        objDis = disable;
        objEn = enable;
        newPOS = newVec.position;
        newROT = newVec.rotation;
        y = newROT.eulerAngles.y;
        transType = 8;
        PlayerS.inEvent = true;
    }

    /// <summary>
    /// Uses the "nxS" cover but does not fade the music or set inEvent; case 9 then quits.
    /// </summary>
    public void sTExit()
    {
        transType = 9;
        anim.SetTrigger("nxS");
    }

    public void setToBlack()
    {
        fade.sprite = blackFade;
    }

    public void finishTrans()
    {
        // A paused game (timeScale 0, as tutorial_prompt sets) is resumed before any case runs.
        if(Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        switch (transType)
        {
            case 0:
                PlayerS.inEvent = false;
                // Tilt is zeroed and yaw set to y, so the camera looks level in the target's
                // direction.
                FreeLookCam.m_TiltAngle = 0f;
                FreeLookCam.m_LookAngle = y;
                holderPlayer.player.position = newPOS;
                PlayerS.instance.pModel.rotation = newROT;
                break;
            case 1:               
                PlayerS.inEvent = false;
                player.SetActive(true);
                break;
            case 2:
                // A null nx only changes the picture.
                artwork.changeImg(newIMG);
                if (evsMain != null)
                {
                    evsMain.StartNextEvent();
                }
                break;
            case 3:
                PlayerS.instance.SwapOutfit(outfitToChange);
                PlayerS.inEvent = false;
                break;
            case 4:
                // Unlike case 2, evsMain is used without a null check.
                evsMain.StartNextEvent();
                break;
            case 5:
                if(dialogAnimCont.enable)
                {
                    dialogAnimCont.enable = false;
                }
                // inEvent is cleared before the async load starts, so the flag does not carry into
                // the next scene.
                PlayerS.inEvent = false;
                SceneManager.LoadSceneAsync(NEXT);
                break;
            case 6:
                // The score at the moment the cover finishes is what gets paid out.
                float coins = sideActivityScore.instance.currScore;
                sideActivityEnd.instance.payout(coins);
                sideActivityEnd.instance.endSideActivity();
                break;
            case 7:
                PlayerS.isLooking = true;
                break;
            case 8:
                objDis.SetActive(false);
                objEn.SetActive(true);
                PlayerS.inEvent = false;
                FreeLookCam.m_TiltAngle = 0f;
                FreeLookCam.m_LookAngle = y;
                holderPlayer.player.position = newPOS;
                // TaltevioPlayer's model takes priority when one exists.
                if(TaltevioPlayer.instance != null)
                {
                    TaltevioPlayer.instance.PlayerModel.rotation = newROT;
                }
                else
                {
                    PlayerS.instance.pModel.rotation = newROT;
                }             
                break;
            case 9:
                Application.Quit();
                break;
        }
    }
}
