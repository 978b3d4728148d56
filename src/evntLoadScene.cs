/*
 * loadNxScn loads the scene named nxScn asynchronously, replacing the open scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class evntLoadScene : MonoBehaviour
{
    public string nxScn;

    public void loadNxScn()
    {
        SceneManager.LoadSceneAsync(nxScn);
    }
}
