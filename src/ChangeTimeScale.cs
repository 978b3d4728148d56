using UnityEngine;

/// <summary>
/// Holds a metaCont reference that this class never sets.
/// </summary>
public class ChangeTimeScale : MonoBehaviour
{
    metaCont mc;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }
}
