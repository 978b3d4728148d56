using UnityEngine;

/// <summary>
/// Plays its animation each time it is enabled.
/// </summary>
public class notice : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void OnEnable()
    {
        // Runs before Start on the first enable, when anim is still unset.
        anim.SetTrigger("e");
    }

}
