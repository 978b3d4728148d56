/*
 * Half the time, replaces the line at injectedIndex with injectedLine in this object's Dialog2D or
 * DialogueS.
 */
using UnityEngine;

public class randomdialogchange : MonoBehaviour
{
    public int injectedIndex;

    private int rand;

    public string injectedLine;

    private Dialog2D d2d;

    private DialogueS ds;

    public bool is2D;

    void Awake()
    {
        // The integer Range excludes its maximum, so rand is 0 or 1, and 0 keeps the original
        // line.
        rand = Random.Range(0, 2);
        if (rand == 0) return;
        if (is2D)
        {
            d2d = GetComponent<Dialog2D>();
            d2d.dialog[injectedIndex] = injectedLine;
        }
        else
        {
            ds = GetComponent<DialogueS>();
            ds.dialog[injectedIndex] = injectedLine;
        }
    }
}
