using UnityEngine;

/// <summary>
/// Only caches the Animator on buttonObj; it does nothing else so far.
/// </summary>
public class ButtonPress : MonoBehaviour
{

    public Transform buttonObj;
    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = buttonObj.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
