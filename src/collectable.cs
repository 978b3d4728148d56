/*
 * A pickup that reacts once the player touches it. It disables its collider, plays its animation,
 * drifts toward one of three player position statics chosen by charMode, and hides itself 0.2
 * seconds later. Cash pickups add 10 through vars.addCash. Other pickups add to the side-activity
 * score when one exists and also report to collectController.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class collectable : MonoBehaviour
{
    // Start is called before the first frame update
    Collider col;

    public bool isCollected;

    public bool isCash;
    public int charMode;

    Animator anim;

    void Start()
    {
        if (charMode == 1)
        {
            // charMode 1 raises the item half a unit at spawn, along its own local up axis.
            transform.Translate(Vector3.up * 0.5f);
        }
        col = GetComponent<Collider>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isCollected)
        {
            switch (charMode)
            {
                case 0:
                    // Moves at most 3 units per second, so within the 0.2 second window the item
                    // travels about 0.6 units at most.
                    transform.position = Vector3.MoveTowards(transform.position, TaltevioPlayer.jVector, 3 * Time.deltaTime);
                    break;
                case 1:
                    transform.position = Vector3.MoveTowards(transform.position, PlayerS.pVector, 3 * Time.deltaTime);
                    break;
                case 2:
                    transform.position = Vector3.MoveTowards(transform.position, fpCont.pos, 3 * Time.deltaTime);
                    break;
            }
        }
    }
    IEnumerator collect()
    {
        yield return new WaitForSeconds(.2f);
        gameObject.SetActive(false);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isCollected = true;
            // Turning the collider off first keeps a second trigger contact from counting the same
            // pickup twice.
            col.enabled = false;
            StartCoroutine(collect());
            anim.SetTrigger("a");
            if (isCash) { vars.addCash(10); }
            else { 
                if (sideActivityCont.instance != null) { sideActivityCont.instance.addScore(); }
                collectController.instance.collectAction(); 
            }
        }
    }
}
