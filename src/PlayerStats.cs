using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds static data shared across scenes: selected character and per-character levels.
/// </summary>
public class PlayerStats : MonoBehaviour
{
    public static int playerSelect;
    public bool isTalking;
    public static int suzeLevel, julesLevel, taltevioLevel, prodiusLevel;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
   
    }
}
