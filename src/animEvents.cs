/*
 * Methods for animation events on a UI object: load a scene asynchronously, start the next event
 * step, or swap the Image's sprite. PlaceHolder1 to PlaceHolder3 have empty bodies.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class animEvents : MonoBehaviour
{
    EventStarter evs;
    public string nextScene;

    public AudioClip sound;

    public Sprite newSprite;
    Image img;

    void Awake()
    {
        img = GetComponent<Image>();
    }

    public void loadScene()
    {
        SceneManager.LoadSceneAsync(nextScene);
    }

    public void nextEvent()
    {
        // Looks the step up by the id string EventTracker.setIDs last stored, so that step object
        // must be active.
        evs = GameObject.Find(EventTracker.nex).GetComponent<EventStarter>();
        evs.StartNextEvent();
    }

    public void swapSprite()
    {
        img.sprite = newSprite;
    }

    public void PlaceHolder1()
    {

    }

    public void PlaceHolder2()
    {

    }

    public void PlaceHolder3()
    {

    }

}
