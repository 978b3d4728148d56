/*
 * Component whose Start and Update bodies are both empty.
 */
using UnityEngine;

public class exitToMenu : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {

    }
}
