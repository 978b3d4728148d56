/*
 * Holds a dmg value; its Start, Update and trigger handler bodies are empty.
 */
using UnityEngine;

public class trigger_hurt : MonoBehaviour
{
    public int dmg;

    private void Start()
    {

    }

    private void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
    }
}
