/*
 * Poses five stationary actors from the DialogueS on this same object. Each frame every head looks
 * at the target for the current line, and every animator's "States" integer is set to the line
 * index.
 */
using UnityEngine;
using UnityEngine.AI;
public class DialogueAStatic : MonoBehaviour
{
    private DialogueS ds;

    [Header("Actor 1")]
    public Transform Actor1;
    private Animator a1Anim;
    public Transform Actor1Head;
    /// <summary>
    /// Indexed by ds.index, so each headLook array needs an entry for every line index, starting at
    /// the lead-in 0.
    /// </summary>
    public Transform[] a1headLook;

    [Header("Actor 2")]
    public Transform Actor2;
    private Animator a2Anim;
    public Transform Actor2Head;
    public Transform[] a2headLook;

    [Header("Actor 3")]
    public Transform Actor3;
    public Transform Actor3Head;
    private Animator a3Anim;
    public Transform[] a3headLook;

    [Header("Actor 4")]
    public Transform Actor4;
    public Transform Actor4Head;
    private Animator a4Anim;
    public Transform[] a4headLook;

    [Header("Actor 5")]
    public Transform Actor5;
    public Transform Actor5Head;
    private Animator a5Anim;
    public Transform[] a5headLook;

    void Start()
    {
        ds = GetComponent<DialogueS>();
        a1Anim = Actor1.GetComponent<Animator>();
        a2Anim = Actor2.GetComponent<Animator>();
        a3Anim = Actor3.GetComponent<Animator>();
        a4Anim = Actor4.GetComponent<Animator>();
        a5Anim = Actor5.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so heads also follow targets that move during a line.
        Actor1Head.LookAt(a1headLook[ds.index].position);
        Actor2Head.LookAt(a2headLook[ds.index].position);
        Actor3Head.LookAt(a3headLook[ds.index].position);
        Actor4Head.LookAt(a4headLook[ds.index].position);
        Actor5Head.LookAt(a5headLook[ds.index].position);

        a1Anim.SetInteger("States", ds.index);
        a2Anim.SetInteger("States", ds.index);
        a3Anim.SetInteger("States", ds.index);
        a4Anim.SetInteger("States", ds.index);
        a5Anim.SetInteger("States", ds.index);
    }
}
