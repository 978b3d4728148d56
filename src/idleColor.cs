/*
 * Steps an Image through the colors array once per altNumber call.
 */
using UnityEngine.UI;
using UnityEngine;

public class idleColor : MonoBehaviour
{
    public int colorNo;
    public Color[] colors;
    private Image img;
    
    private void Awake()
    {
        img = GetComponent<Image>();
    }

    public void altNumber()
    {
        // Wraps after the last index: with three colors the sequence is 0, 1, 2, 0.
        if (colorNo < colors.Length - 1)
        {
            colorNo++;
        }
        else
        {
            colorNo = 0;
        }
        img.color = colors[colorNo];
    }
}
