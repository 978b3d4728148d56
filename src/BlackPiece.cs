using UnityEngine;

/// <summary>
/// Clears the first fade flag on the META controller; SetBack is not called from the code here.
/// </summary>
public class BlackPiece : MonoBehaviour
{
    MetaController MC;
    void Awake()
    {
        MC = GameObject.Find("META").GetComponent<MetaController>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void SetBack()
    {
        MC.ANIM1 = false;
    }
}
