/*
 * QUIT asks the application to close; the call is ignored in the Editor.
 */
using UnityEngine;

public class QuitFunc : MonoBehaviour
{
    public void QUIT()
    {
        Application.Quit();
    }
}
