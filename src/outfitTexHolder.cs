/*
 * Holds outfit textures and meshes by outfit number, reached through a static instance set in
 * Awake.
 */
using UnityEngine;

public class outfitTexHolder : MonoBehaviour
{
    public Texture[] outfitTex;
    public SkinnedMeshRenderer[] outfitMesh;
    public static outfitTexHolder instance;

    public void Awake()
    {
       instance = this;
    }
}
