using UnityEngine;

public class dialogAnimContOW : MonoBehaviour
{
    /// <summary>
    /// Static, so every caller drives the animator of the last instance to Start.
    /// </summary>
    private static Animator anim;

    public static bool enable;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // enable is a latched flag pushed to the animator every frame.
        anim.SetBool("Enable", enable);
    }

    public static void Trigger() {
        anim.SetTrigger("Advance");
    }
}
