/*
 * Starts a scripted animation event. StartANIM can warp the player and camera angles to a preset
 * pose, reveal a door object, change the quota and play a clip. It then either fires the "ev"
 * trigger on the target Animator or activates the UI object, can move the event camera to
 * newPoint, and can hide listed actors. Start must run first, because it caches the Animator, the
 * EventStarter on the same object and the warp pose.
 */
using UnityEngine;
using UnityStandardAssets.Cameras; 

public class AnimEvent : MonoBehaviour
{
    Animator anim;

    public Transform objAnim;
    public Transform newPoint;
    AudioSource AUDIO;
    public AudioClip AnimAudio;
    public bool disableActors;
    public bool playSound;
    public bool isUI;

    public bool isCalbevia;
    public bool changesCamera;
    public GameObject go1;
    public GameObject go2;
    public GameObject go3;
    public GameObject doorShow;

    public Transform warpPos;
    EventStarter es; 

    public int calbeviaAdd;
    Quaternion newROT;
    Vector3 newPOS;
    public float y;
    [Header("What actors to disable")]
    public GameObject[] Actors;

    // Start is called before the first frame update
    void Start()
    {
        // objAnim must carry an Animator even in UI mode, because it is read here unconditionally.
        anim = objAnim.GetComponent<Animator>();
        es = GetComponent<EventStarter>();
        if (warpPos != null)
        {
            newROT = warpPos.rotation;
            newPOS = warpPos.position;
            // Only the yaw is kept for the camera; StartANIM resets the tilt to 0.
            y = newROT.eulerAngles.y;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartANIM()
    {
        if(warpPos != null)
        {
            // These are set through the type, not through an instance, together with the player's
            // position and model rotation.
            FreeLookCam.m_TiltAngle = 0f;
            FreeLookCam.m_LookAngle = y;
            holderPlayer.player.position = newPOS;
            PlayerS.instance.pModel.rotation = newROT; 
        }
        if (doorShow != null)
        {
            doorShow.SetActive(true);
        }
        if (isCalbevia == true)
        {
            quotaHandler.instance.modifyQuota(calbeviaAdd);
            soundManager.instance.playCustomSound(AnimAudio);
        }
        // In UI mode the Animator is not triggered; the object is only switched on.
        if(isUI == false)
        {
            anim.SetTrigger("ev");
        }
        else
        {
            objAnim.gameObject.SetActive(true);
        }
        if (changesCamera)
        {
            // Requires the EventStarter on this object to have a cam, and newPoint to be assigned,
            // whenever changesCamera is set.
            es.cam.gameObject.transform.position = newPoint.position;
            es.cam.gameObject.transform.rotation = newPoint.rotation;
        }
        if(disableActors == true)
        {
            // Every listed actor is hidden; nextEvent can switch a similar list back on
            // afterwards.
            foreach(GameObject aa in Actors)
            {
                aa.SetActive(false); 
            }
        }
    }
}
