/*
 * Capping zone for the pen minigame. Entering the trigger sets gc_pen.isInCapZone and shows the
 * prompt; leaving clears both. changePenPos moves the zone to a random one of the first three area
 * points.
 */
using UnityEngine;

public class cap_pen : MonoBehaviour
{
    public int pos;
    public Transform[] area;

    public static cap_pen instance;

    public GameObject capUI;

    public void Awake()
    {
        instance = this;
        

    }
    public void OnTriggerEnter(Collider other)
    {
        Debug.Log("It's currently working..");
        gc_pen.instance.isInCapZone = true;
        capUI.SetActive(true);
    }

    public void OnTriggerExit()
    {
        gc_pen.instance.isInCapZone = false;
        capUI.SetActive(false);
    }

    public void changePenPos()
    {
        // The integer overload of Random.Range excludes the maximum, giving 0, 1 or 2, so area
        // needs at least three entries.
        pos = Random.Range(0, 3);
        this.transform.position = area[pos].position;
    }
}
