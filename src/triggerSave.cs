/*
 * Offers a choice when the player enters the trigger: game time freezes and a panel appears. E
 * loads the scene with build index id. R moves the tratel object to telePort, closes the panel,
 * restores the exit object and resumes time. Entering and the R choice both play clip ac on the
 * AudioSource of the object named audio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class triggerSave : MonoBehaviour
{
    public GameObject UI;
    public GameObject tratel;
    public GameObject audio;
    public GameObject exitOBJ;
    public Transform telePort;
    bool Activated;
    public int id;
    AudioSource au;
    public AudioClip ac;
    // Start is called before the first frame update
    void Start()
    {
        audio = GameObject.Find("audio");
        au = audio.GetComponent<AudioSource>();
        if (tratel == null)
        {
            tratel = GameObject.Find("tratelcontroller_use");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Key presses still register while timeScale is 0, because GetButtonDown does not depend
        // on scaled time.
        if (Activated)
        {
            // timeScale is restored before the load starts, so the next scene does not begin
            // frozen.
            if (Input.GetButtonDown("E")) { Time.timeScale = 1; SceneManager.LoadSceneAsync(id); UI.SetActive(false); }
            if (Input.GetButtonDown("R"))
            {
                tratel.transform.position = telePort.position;
                Time.timeScale = 1;
                UI.SetActive(false);
                Activated = false;
                exitOBJ.SetActive(true);
                PlaySound();
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            LoadItUp();
        }
    }
    void LoadItUp()
    {
        exitOBJ.SetActive(false);
        UI.SetActive(true);
        Activated = true;
        PlaySound();
        Time.timeScale = 0;
    }
    void PlaySound()
    {
        au.clip = ac;
        au.Play();
    }
}
