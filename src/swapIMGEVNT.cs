/*
 * Singleton that queues a texture with setNextIMG and applies it to this renderer's material
 * "_MainTex" on realSwap.
 */
using UnityEngine;
using UnityEngine.UI;

public class swapIMGEVNT : MonoBehaviour
{
    public Texture nxIMG;
    public Material d2dIMG;

    public static swapIMGEVNT instance;
    void Awake() {
        instance = this;
    }
    void Start()
    {
        d2dIMG = GetComponent<Renderer>().material;
    }
    public void setNextIMG(Texture nx) 
    {
        nxIMG = nx;
    }

    public void realSwap() {
        d2dIMG.SetTexture("_MainTex", nxIMG);
    }
}
