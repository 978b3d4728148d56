/*
 * After any collider enters, adds up frame time and, once the total is strictly above finalTimer,
 * loads newLevelString asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class trigger_changeLevel : MonoBehaviour
{
    public string newLevelString;
    public GameObject UI;
    Animator UIANIM;
    float timer;
    public float finalTimer;
    bool trigger;
    // Start is called before the first frame update
    void Start()
    {
        if (UI == null)
        {
            UI = GameObject.Find("LOAD");
        }
        UIANIM = UI.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (trigger)
        {
            timer += Time.deltaTime;

            if (timer > finalTimer)
            {
                // Cleared so the load is requested once; timer is never reset, so a later entry
                // triggers a load on the next frame.
                trigger = false;
                levelChange();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        trigger = true;
    }

    public void levelChange()
    {
        SceneManager.LoadSceneAsync(newLevelString);
    }
}
