using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a health Text reference; it has no behaviour of its own.
/// </summary>
public class UIH : MonoBehaviour
{
    public Text hText;
    Animator UI;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
