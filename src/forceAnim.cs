/*
 * Plays animString on the given Animator once the DialogueS on this object reaches line
 * intThatChanges.
 */
using UnityEngine;

public class forceAnim : MonoBehaviour
{
    public string animString;

    public Animator anim;

    public int intThatChanges;

    private DialogueS ds;

    private Dialog2D d2d;

    private bool didSwitch;

    public bool is2D;
    void Start()
    {
        ds = GetComponent<DialogueS>();
    }

    void Update()
    {
            if (ds.index >= intThatChanges && !didSwitch )
            {
                // Layer -1 lets Unity find the state's layer; time 0 starts it from the beginning.
                anim.Play(animString, -1, 0f);
                didSwitch = true;
            }
    }
}
