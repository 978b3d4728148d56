/*
 * Asks the music manager to swap to newSong each time a collider tagged Player enters.
 */
using UnityEngine;

public class trigger_changeMusic : MonoBehaviour
{
    public AudioClip newSong;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            musicManager.instance.startSwap(newSong);
        }
    }
}
