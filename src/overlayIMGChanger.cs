/*
 * Sets the overlay controller's image to overlayIMG while the sibling DialogOW is enabled and on
 * line newIMG. Both DialogOW and overlayController must be on this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class overlayIMGChanger : MonoBehaviour
{
    public Sprite overlayIMG;
    public int newIMG;
    private overlayController oc;
    private DialogOW ow;

    private void Awake()
    {
        ow = GetComponent<DialogOW>();
        oc = GetComponent<overlayController>();
    }

    private void Start()
    {

    }

    private void Update()
    {
        if(ow.enabled== true && ow.index == newIMG)
        {
            // The sprite is reassigned on every frame that the line matches.
            oc.img.sprite = overlayIMG;
        }
    }

}
