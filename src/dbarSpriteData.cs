/*
 * Singleton holding sprite sets for dialog bars and buttons; Dialog2D indexes dbarSprites through
 * its characterIndex array.
 */
using UnityEngine;
using UnityEngine.UI;

public class dbarSpriteData : MonoBehaviour
{
    public static dbarSpriteData instance;
    public Sprite[] dbarSprites;
    public Sprite[] dbarOWSprites;
    public Sprite[] dbarBWSprites;
    public Sprite[] dbar2D3DSprites;
    public Sprite[] finalButtonSprites;
    public Sprite[] normalButtonSprites;

    private void Awake() {
        instance = this;
    }
}
