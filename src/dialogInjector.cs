/*
 * When injectLine is called, overwrites the line at injectedIndex with injectedLine in the
 * Dialog2D or DialogueS on this object.
 */
using UnityEngine;

public class dialogInjector : MonoBehaviour
{
    public int injectedIndex;
    public string injectedLine;

    private Dialog2D d2d;

    private DialogueS ds;

    public bool is2D;

    void Awake()
    {
        if (is2D) d2d = GetComponent<Dialog2D>();
        else ds = GetComponent<DialogueS>();
    }

    public void injectLine()
    {
        if (is2D) d2d.dialog[injectedIndex] = injectedLine;
        else ds.dialog[injectedIndex] = injectedLine;
    }
}
