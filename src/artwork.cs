/*
 * Shares this object's Image and Animator through static fields, so changeImg can swap the sprite
 * from anywhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class artwork : MonoBehaviour
{
    public static Image ui;
    public static Animator anim;

    void Awake() {
        ui = GetComponent<Image>();
        anim = GetComponent<Animator>();
    }
    public static void changeImg(Sprite newIMG)
    {
        ui.sprite = newIMG;
    }
}
