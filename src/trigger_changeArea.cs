/*
 * Lets the player warp to newArea by pressing LMB while inside this trigger, playing clip ac on
 * each warp. Every frame, the Animator on tAnim gets bool "a" set to whether the player is inside.
 */
using UnityEngine;

public class trigger_changeArea : MonoBehaviour
{
    private bool inArea;

    GameObject p;
    public Transform player, tAnim;
    public Transform newArea;

    AudioSource aud;
    public AudioClip ac;

    Animator anim;

    private void Start()
    {
        aud = GetComponent<AudioSource>();
        aud.clip = ac;
        anim = tAnim.GetComponent<Animator>();
        // The Inspector value of player is replaced by the object named PLAYER, which must exist
        // and be active at Start.
        p = GameObject.Find("PLAYER");
        player = p.transform;
    }

    private void Update()
    {
        anim.SetBool("a", inArea);
        if (inArea && Input.GetButtonDown("LMB"))
        {
            changePos();
        }
    }

    void changePos()
    {
        player.position = newArea.position;
        aud.Play();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            inArea = true;
        }
    }

    /// <summary>
    /// Exit takes no collider argument, so any collider leaving clears inArea, not only the player.
    /// </summary>
    private void OnTriggerExit()
    {
        inArea = false;
    }
}
