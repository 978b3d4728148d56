/*
 * Forwards to gc_maj's scorePointMaj through its static instance.
 */
using UnityEngine;

public class aTrigger_maj : MonoBehaviour
{
    public void majNext()
    {
        gc_maj.instance.scorePointMaj();
    }

}
