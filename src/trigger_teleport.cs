/*
 * Teleports the player to newPoint on entry and turns the free-look camera to newPoint's yaw with
 * zero tilt. y is read once in Awake, so later turns of newPoint are not followed.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;

public class trigger_teleport : MonoBehaviour
{
    public Transform newPoint;
    public float y;
    void Awake()
    {
        y = newPoint.rotation.eulerAngles.y;
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            FreeLookCam.m_TiltAngle = 0;
            FreeLookCam.m_LookAngle = y;
            holderPlayer.flc1.enabled = true;
            holderPlayer.player.position = newPoint.position;
            PlayerS.instance.pModel.rotation = newPoint.rotation;
        }
    }
}
