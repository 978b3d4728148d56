/*
 * On player entry, saves the clock time with ow_clock.storeTime before starting an asynchronous
 * load of scene nxSCN.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class trigger_changeandStoreTime : MonoBehaviour
{
    public string nxSCN;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            ow_clock.storeTime();
            SceneManager.LoadSceneAsync(nxSCN);
        }
    }
}
