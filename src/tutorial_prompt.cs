using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class tutorial_prompt : MonoBehaviour
{
    // for tutorial prompts
    public GameObject promptObj;
    Animator anim;
    Image img;

    public float animTime;
    public Sprite[] prompts;
    public int imgIndex;
    public bool isPrompted;

    public static tutorial_prompt instance;

    // Start is called before the first frame update
    void Start()
    {
        // instance is assigned in Start, so it is still unset during other objects' Awake.
        instance = this;
        anim = promptObj.GetComponent<Animator>();
        img = promptObj.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if(isPrompted)
        {
            // isPrompted is cleared on close, so one click closes one prompt.
            if(Input.GetButtonDown("LMB"))
            {
                finTutPrompt();
            }
        }
    }

    // opens tutorial prompt and changes image
    public void openTutPrompt(int msgID)
    {
        promptObj.SetActive(true);
        isPrompted = true;
        // The game is paused while the prompt shows. msgID must index into prompts.
        Time.timeScale = 0;
        img.sprite = prompts[msgID];
        soundManager.instance.playTutorialSting();
        anim.SetTrigger("i");
    }


    // finishes the animation and waits for it to end to close the prompt
    void finTutPrompt()
    {
        isPrompted = false;
        soundManager.instance.playfinSting();
        anim.SetTrigger("o");
        StartCoroutine(endPrompt());


    }

    // closes prompt
    IEnumerator endPrompt()
    {
        // timeScale is restored only after animTime has elapsed, counted in real time since the
        // game is paused.
        yield return new WaitForSecondsRealtime(animTime);
        promptObj.SetActive(false);
        Time.timeScale = 1;
    }
}
