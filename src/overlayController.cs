/*
 * Shows or hides OVERLAY when the dialogue on the same GameObject reaches triggerIndex, and checks
 * again every frame while that dialogue is enabled. In story mode it watches Dialog2D and also
 * hides a showing overlay at triggerIndex - 1; otherwise it watches DialogOW.
 */
using UnityEngine;
using UnityEngine.UI;

public class overlayController : MonoBehaviour
{
    public bool endsOverlay;
    public bool isStory;
    public int triggerIndex;

    private int returnIndex;

    public GameObject OVERLAY;
    public Image img;

    private DialogOW ow;
    private Dialog2D d2d;

    private void Awake()
    {
        // img is shared with overlayIMGChanger, which swaps the overlay's sprite.
        img = OVERLAY.GetComponent<Image>();
        if(isStory)
        {
            d2d = GetComponent<Dialog2D>();
        }
        ow = GetComponent<DialogOW>();
    }

    private void Start()
    {
        if(isStory)
        {
            // Example: triggerIndex 3 gives returnIndex 2, the line at which a showing overlay is
            // forced off.
            returnIndex = triggerIndex - 1;
        }
        
    }

    private void Update()
    {
        if(isStory)
        {
            // The state is set again every frame while the index matches, so it overrides other
            // changes made during that line.
            if (d2d.enabled == true && d2d.index == triggerIndex)
            {
                if (endsOverlay)
                {
                    OVERLAY.SetActive(false);
                }
                else
                {
                    OVERLAY.SetActive(true);
                }
            }
            if (d2d.enabled == true && d2d.index == returnIndex && !endsOverlay)
            {
                OVERLAY.SetActive(false);
            }
        }
        else
        {
            // DialogOW mode has no returnIndex rule, so the overlay keeps its state after
            // triggerIndex has passed.
            if (ow.enabled == true && ow.index == triggerIndex)
            {
                if (endsOverlay)
                {
                    OVERLAY.SetActive(false);
                }
                else
                {
                    OVERLAY.SetActive(true);
                }
            }            
        }
       
    }
    
}
