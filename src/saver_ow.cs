using UnityEngine;

/// <summary>
/// Attached component with no behaviour yet.
/// </summary>
public class saver_ow : MonoBehaviour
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
