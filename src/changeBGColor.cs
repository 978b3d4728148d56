/*
 * Once the Dialog2D index reaches clipIndex, asks bg_2d to switch to colorToSwitch, only once
 * because triggered latches.
 */
using UnityEngine;
using UnityEngine.UI;

public class changeBGColor : MonoBehaviour
{
    public bgCol.colorType colorToSwitch;

    public Color[] col;

    private Color currCol;

    public Image bg;

    public float colSpeed = 2f;

    public int clipIndex;

    private int colIndex;

    public Dialog2D d2d;

    public bool isIndependent;
    public bool is2dEvnt;

    public bool triggered;

    void Awake() {
        // bg must be assigned before Awake, since its color is read here.
        currCol = bg.color;
    }
    void Start()
    {
        if (!isIndependent) d2d = GetComponent<Dialog2D>();
    }

    void Update()
    {
        if (d2d.index >= clipIndex && !triggered)
        {
            triggered = true;
            bg_2d.instance.changeCol(colorToSwitch);
        }
    }
}
