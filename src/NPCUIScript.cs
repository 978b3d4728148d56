using UnityEngine;

/// <summary>
/// Caches its Animator; it does nothing else.
/// </summary>
public class NPCUIScript : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
    }
}
