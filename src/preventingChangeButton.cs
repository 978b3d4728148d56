/*
 * Confirmation panel action. yesButton runs the long transition to nextScene, which modifyYes sets
 * beforehand, while noButton only closes the panel. Both deactivate the parent, and inputs 1 and 2
 * trigger them each frame this object is active.
 */
using UnityEngine;

public class preventingChangeButton : MonoBehaviour
{
    public string nextScene;
    public Transform prevHolder;
    private void Awake()
    {
        // Awake replaces any inspector value, so the object closed is always this object's parent.
        prevHolder = this.transform.parent;
    }
    void Update()
    {
       if (Input.GetButtonDown("1"))
       {
           yesButton();
       }
       
       if (Input.GetButtonDown("2"))
       {
           noButton();
       }
    }

    public void yesButton()
    {
        transition.instance.sLongTransitionNextScene(nextScene);
        prevHolder.gameObject.SetActive(false);
    }

    public void noButton()
    {
        prevHolder.gameObject.SetActive(false);
    }

    public void modifyYes(string newScene)
    {
        nextScene = newScene;
    }
}
