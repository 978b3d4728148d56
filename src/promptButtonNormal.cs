using UnityEngine;

/// <summary>
/// Plain prompt answer: starts the next event and closes the prompt holder.
/// </summary>
public class promptButtonNormal : MonoBehaviour
{
    public EventStarter wEvnt;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void CLICK()
    {
        wEvnt.StartNextEvent();
        // Deactivates the parent, so the button must sit directly under its prompt panel.
        this.transform.parent.gameObject.SetActive(false);
    }
}
