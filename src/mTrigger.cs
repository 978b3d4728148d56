/*
 * Shows a UI prompt while the player stands in the trigger and, on an LMB press, freezes the
 * player by zeroing the PlayerS speed. isOverlay is set by a Player-tagged entry, cleared by any
 * exit, and copied into the ui Animator's Trig bool every frame.
 */
using UnityEngine;

public class mTrigger : MonoBehaviour
{
    public Transform ui;
    Animator uiAnim;
    public GameObject Player;
    PlayerS PC;
    bool isOverlay;
    public string sceneID;
    public AudioClip startStinger;
    // Start is called before the first frame update
    void Start()
    {
        if (Player == null)
        {
            Player = GameObject.Find("PLAYER");
        }
        uiAnim = ui.GetComponent<Animator>();
        PC = Player.GetComponent<PlayerS>();
    }

    // Update is called once per frame
    void Update()
    {
        uiAnim.SetBool("Trig", isOverlay);

        if (isOverlay)
        {
            if (Input.GetButtonDown("LMB"))
            {
                startMission();
            }

        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isOverlay = true;
        }
    }

    void OnTriggerExit()
    {
        isOverlay = false;
    }

        void startMission()
    {
        PC.speed = 0;
    }
}
