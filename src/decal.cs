using UnityEngine;

/// <summary>
/// Nudges the decal 0.001 forward in local space, off the surface it sits on.
/// </summary>
public class decal : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.Translate(Vector3.forward * 0.001f);
    }
}
