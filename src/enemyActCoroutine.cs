/*
 * Plays an action once at Start: fires the Animator trigger "a", waits time seconds, then moves
 * this object to nuPlace's position and logs that it finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyActCoroutine : MonoBehaviour
{
    Animator eAnim;
    public Transform nuPlace;

    public float time;

    // Start is called before the first frame update
    void Start()
    {
        eAnim = GetComponent<Animator>();
        StartCoroutine(act());
    }

    public IEnumerator act()
    {
        eAnim.SetTrigger("a");
        // WaitForSeconds uses scaled time, so a time scale of 0 holds the move.
        yield return new WaitForSeconds(time);
        this.transform.position = nuPlace.position;
        Debug.Log("Attack Routine Has Finished");
    }
}
