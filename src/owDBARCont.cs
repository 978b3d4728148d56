using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no logic; both methods are empty.
/// </summary>
public class owDBARCont : MonoBehaviour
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
