/*
 * Configures a scene's player HUD and weapon from its declared type. Story and overworld scenes
 * hide the ammo display and weapon and disable Shooting, while the two action types show them and
 * enable it. Unless simplified is set, Awake finds the weapon, player and clock objects by name,
 * disables combatCont outside action scenes, and applies the type. Start re-enables pausing on
 * whichever pause controllers are present.
 */
using UnityEngine;

public class sceneDeclare : MonoBehaviour
{

    public bool simplified;
    public enum s { story, overworld, overworldwithaction, action }
    public s sceneType;
    public static sceneDeclare instance;

    public GameObject player;
    public GameObject weaponMesh;
    public GameObject color;

    public GameObject tiInfo;
    public GameObject tiInfoAmmo;
    public GameObject healthInfo;
    public GameObject timeInfo;

    public bool noClockAvailable;

    Shooting sh;


    void Awake()
    {
        instance = this;

        if (!simplified)
        {

            weaponMesh = GameObject.Find("rayGunModern");
            player = GameObject.Find("PLAYER");
            tiInfo = GameObject.Find("ti_info");

            if (noClockAvailable)
            {
                Destroy(tiInfo);
            }

            // Requires an object named PLAYER that carries a Shooting component; without it, Awake
            // throws here.
            sh = player.GetComponent<Shooting>();



            // combatCont stays enabled only for the action type, not for overworld with action.
            if (sceneType != s.action)
            {
                GetComponent<combatCont>().enabled = false;
            }

            sceneTypeDeclare(this.sceneType);
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        // Each controller is checked on its own, because a scene may contain any of them. Clearing
        // cannotPause lifts a block such as the one jMetaCont.Quit sets.
        if (metaCont2D.instance != null)
        {
            metaCont2D.instance.cannotPause = false;
        }
        if (jMetaCont.instance != null)
        {
            jMetaCont.instance.cannotPause = false;
        }
        if (mgMetaCont.instance != null)
        {
            mgMetaCont.instance.cannotPause = false;
        }
        if (metaCont.META != null) {
            metaCont.META.cannotPause = false;
        }
    }

    public void sceneTypeDeclare(s scnT)
    {
        switch (scnT)
        {
            // All four enum values are handled below, so default is reached only by an
            // out-of-range cast value.
            default:
                return;
            case s.story:
            case s.overworld:
                tiInfoAmmo.SetActive(false);
                weaponMesh.SetActive(false);
                timeInfo.SetActive(true);
                sh.enabled = false;
                break;
            case s.overworldwithaction:
            case s.action:
                timeInfo.SetActive(false);
                tiInfoAmmo.SetActive(true);
                weaponMesh.SetActive(true);
                sh.enabled = true;
                break;
        }
    }
}
