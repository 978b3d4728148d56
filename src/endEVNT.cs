/*
 * Loads scnSTR asynchronously each time nxScn is invoked.
 */
using UnityEngine;

public class endEVNT : MonoBehaviour
{
    public string scnSTR;

    public void nxScn()
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scnSTR);
    }
}
