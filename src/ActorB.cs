/*
 * Declares an Animator field; the Start and Update bodies are both empty.
 */
using UnityEngine;

public class ActorB : MonoBehaviour
{
    Animator anims;

    private void Start()
    {

    }

    private void Update()
    {

    }
}
