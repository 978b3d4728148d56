/*
 * Forwards a score to the pen minigame controller, which restores the pen and rerolls its
 * rotation.
 */
using UnityEngine;

public class aTrigger_pen : MonoBehaviour
{
    public void penNext()
    {
        gc_pen.instance.scorePoint();
    }
}
