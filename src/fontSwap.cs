/*
 * Awake stores this Text and font in statics, so swapFont can switch that Text from anywhere;
 * latest Awake wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class fontSwap : MonoBehaviour
{
    public static Text main;
    public Font f;
    public static Font jpFont;

    void Awake()
    {
        main = GetComponent<Text>();
        jpFont = f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public static void swapFont() {
        main.font = jpFont;
    }
}
