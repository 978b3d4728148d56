/*
 * On player entry, activates eCluster, fires trigger "a" on anim and plays the sound manager's
 * start sting; each new entry repeats all three.
 */
using UnityEngine;

public class trigger_enableCluster : MonoBehaviour
{
    public GameObject eCluster;
    public Animator anim;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            eCluster.SetActive(true);
            anim.SetTrigger("a");
            soundManager.instance.playHStartSting();
        }
    }
}
