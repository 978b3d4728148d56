using UnityEngine;

public class changeCamera : MonoBehaviour
{
    public int indexToChange;

    public EventStarter evs;

    private DialogOW ow;

    public Transform newPoint;

    private bool hasAudio;

    public AudioClip aud;
    void Start()
    {
        ow = evs.GetComponent<DialogOW>(); 
        hasAudio = aud != null;
    }

    // Update is called once per frame
    void Update()
    {
        // While this line is shown, the camera is snapped to newPoint every frame, overriding any
        // other move made to it.
        if (ow.isTalking && ow.index == indexToChange)
        {
            evs.cam.gameObject.transform.position = newPoint.position;
            evs.cam.gameObject.transform.rotation = newPoint.rotation;
            // The clip plays once, when the camera first changes.
            if (hasAudio) { soundManager.instance.playCustomSound(aud); hasAudio = false; }
        }
    }
}
