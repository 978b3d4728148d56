/*
 * Places the player and orbit camera at a start point. Awake takes child 0 as the camera rig and
 * child 1 as the player, and picks a start yaw from startingPos[posIndex] or, when notOverworld is
 * set, from a scene object named pStart. SetPos moves the player there, turns the TaltevioPlayer
 * or PlayerS model to match and sets FreeLookCam's static angles to the same yaw.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;

public class holderPlayer : MonoBehaviour
{
    public static Transform camRig;
    public static Transform player;
    public static Transform pStart;

    public static FreeLookCam flc1;
    public int posIndex;
    public Transform[] startingPos;
    public float y;

    public static holderPlayer instance;
    public bool notOverworld;
    public bool jazmine;

    void Awake()
    {
        // pStart has to be found before y reads it below. GameObject.Find returns null when no
        // active object has that name, and .transform would then throw.
        if (notOverworld)
            pStart = GameObject.Find("pStart").transform;
        instance = this;

        if(!notOverworld)
        y = startingPos[posIndex].rotation.eulerAngles.y;
        else
            y = pStart.rotation.eulerAngles.y;

        camRig = transform.GetChild(0);
        flc1 = camRig.GetComponent<FreeLookCam>();

        player = transform.GetChild(1);

        // Jazmine spawns immediately in Awake, so TaltevioPlayer.instance must already be set.
        if(jazmine)
        SetPos();
    }

    public void SetPos()
    {
        FreeLookCam.m_TiltAngle = 0;
        // Tilt 0 levels the camera, and a look angle of y, in degrees, aims it along the start
        // point's yaw.
        FreeLookCam.m_LookAngle = y;

        if (jazmine)
        {
            player.position = startingPos[posIndex].position;
            TaltevioPlayer.instance.PlayerModel.rotation = startingPos[posIndex].rotation;
        }

        else
        {
            if (!notOverworld)
            {
                player.position = startingPos[posIndex].position;
                PlayerS.instance.pModel.rotation = startingPos[posIndex].rotation;
            }
            else
            {
                player.position = pStart.position;
                PlayerS.instance.pModel.rotation = pStart.rotation;
            }
        }
    }

    /// <summary>
    /// y is refreshed only outside notOverworld; otherwise it keeps the pStart yaw from Awake.
    /// </summary>
    public void setStartingPos(int position)
    {
        posIndex = position;
        if(!notOverworld)
        y = startingPos[posIndex].rotation.eulerAngles.y;
    }
}
