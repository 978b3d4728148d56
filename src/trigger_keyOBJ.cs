using UnityEngine;

/// <summary>
/// Empty Start and Update, so this component does nothing.
/// </summary>
public class trigger_keyOBJ : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
