using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Entry overlay. foType sets Animator int "a": fade 1, swipe 2, rotateSwipe 3. none skips straight
/// to endTAnim.
/// </summary>
public class transitionFadeIn : MonoBehaviour
{
    public enum fadeoutType { fade, swipe, rotateSwipe, none }; // if new transition type is added, add on to the corresponding case
    public Animator transitionAnim;
    public fadeoutType foType;
    public bool isTriggeredByEvent;
    public EventStarter nxEVNT;
    Image fade;
    public bool noFadeIn;
    public bool isWhite;
    public Sprite whiteFade;



    void Awake()
    {
        if(isWhite)
        {
            fade = transform.GetChild(0).GetComponent<Image>();
            fade.sprite = whiteFade;
        }

        // Returns before the Animator is fetched, so endTAnim runs immediately.
        if (noFadeIn)
        {
            endTAnim();
            return;
        }
        transitionAnim = GetComponent<Animator>();

        // Event-triggered instances wait for an outside call to fadeAnim.
        if (!isTriggeredByEvent)
        {
            fadeAnim();
        }
    }


    // action for fade type
    public void fadeAnim()
    {
        switch (foType)
        {
            case fadeoutType.fade:
                transitionAnim.SetInteger("a", 1);
                break;
            case fadeoutType.swipe:
                transitionAnim.SetInteger("a", 2);
                break;
            case fadeoutType.rotateSwipe:
                transitionAnim.SetInteger("a", 3);
                break;
            case fadeoutType.none:
                endTAnim();
                break;
        }
    }

    // ends animation - this should never be called in the animation unless
    // it is to destroy the transition anim
    public void endTAnim()
    {
        // Event-triggered instances are kept and start nxEVNT instead of being destroyed, so
        // nxEVNT must be set.
        if (isTriggeredByEvent)
        {
            nxEVNT.StartNextEvent();
        }
        else
        {
           Destroy(gameObject);
        }
    }
}
