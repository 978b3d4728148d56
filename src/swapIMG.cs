/*
 * Once the Dialog2D index reaches intThatChanges, switches the shared artwork to newIMG a single
 * time; with isFastAnim it first fires the artwork animator's "F" trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class swapIMG : MonoBehaviour
{
    public Dialog2D d2d;

    public Transform d2dim;

    public Image d2dIMG;

    public Sprite newIMG;

    public bool isFastAnim;

    public bool isIndependent;

    public Animator imgANIM;

    public int intThatChanges;

    private bool didSwitch;
    void Start()
    {
        if (!isIndependent)
        {
            d2dIMG = d2dim.GetComponent<Image>();
            imgANIM = d2dim.GetComponent<Animator>();
            d2d = GetComponent<Dialog2D>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // didSwitch latches, so stepping back past intThatChanges does not swap again.
        if (d2d.index >= intThatChanges && !didSwitch)
        {
            if (isFastAnim)
            {
                artwork.anim.SetTrigger("F");
                artwork.changeImg(newIMG);
            }
            else artwork.changeImg(newIMG);
            didSwitch = true;
        }
    }
}
