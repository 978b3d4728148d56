/*
 * Fades a UI Image toward a colour from col, indexed by a bgCol.colorType value. changeCol sets
 * the target and starts a per-frame Lerp, and a coroutine snaps to the exact colour and stops the
 * fade 0.3 seconds later. instance points at whichever bg_2d ran Awake last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bg_2d : MonoBehaviour
{
    public bool sc;

    public static bg_2d instance;

    public float colSpeed = 2f;

    public bgCol.colorType colorToSwitch;

    public Color[] col;

    Color currCol;

    public Image bg;
    public int clipIndex;
    int colIndex;

    public Dialog2D d2d;

    public bool isIndependent;

    public bool is2dEvnt;

    public bool triggered;

    private void Awake()
    {
        instance = this;
        bg = GetComponent<Image>();
        // With sc set, the colour authored on the Image is kept instead of col[colorToSwitch].
        if(!sc)
        {
            colIndex = (int)colorToSwitch;
            bg.color = col[colIndex];
        }

    }

    private void Start()
    {
        if(!isIndependent)
        {
            d2d = GetComponent<Dialog2D>();
        }
    }
     
    private void Update()
    {
        if(triggered)
        {
            // The Lerp factor is colSpeed * deltaTime: at 2 and 60 fps each frame closes about
            // 3.3% of the remaining gap, roughly 45% over 0.3 seconds, before the snap.
            bg.color = Color.Lerp(bg.color, col[colIndex], colSpeed * Time.deltaTime);
        }
    }

    IEnumerator stopTrigger()
    {
        yield return new WaitForSeconds(.3f);
        // The fade ends on the target colour.
        bg.color = col[colIndex];
        triggered = false;
        yield return null;
    }

    /// <summary>
    /// Sets the target colour and starts the eased fade, which ends 0.3 seconds after the latest
    /// change.
    /// </summary>
    public void changeCol(bgCol.colorType c)
    {
        colIndex = (int)c;
        triggered = true; 
        // Stopping earlier coroutines keeps an older snap from ending the new fade early.
        StopAllCoroutines();
        StartCoroutine(stopTrigger());
    }
}
