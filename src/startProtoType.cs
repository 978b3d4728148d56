/*
 * START loads the scene named "p1" synchronously, replacing the open scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class startProtoType : MonoBehaviour
{
    public void START()
    {
        SceneManager.LoadScene("p1");
    }
}
