using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds scores as static fields, shared across scenes and all instances.
/// </summary>
public class GameControllerPlatformer : MonoBehaviour
{
    public static int scoreTiny;
    public static int scoreBig;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
