/*
 * Vertical main menu. W and S move selectINT with wrap-around, and the selector eases toward the
 * chosen point. LMB starts a MetaController fade and then, after time seconds, plays the level,
 * opens chapter select or quits. The order of selectPoints must match these actions: 0 plays, 1
 * opens chapter select and the last index quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menuA : MonoBehaviour
{
    public string LevelName;
    MetaController MC;
    public Animator anims;
    public Transform BLACK;
    public float selectSpeed;
    public int selectINT;
    public Transform SelectorUI;
    public Transform[] selectPoints;
    public float time;
    int FINALINT;
    int STARTINT;
    void Awake()
    {
        MC = GameObject.Find("META").GetComponent<MetaController>();

        FINALINT = selectPoints.Length - 1;
        STARTINT = 0;

        PointerSelect();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("W"))
        {
            selectINT -= 1;
        }

        if (Input.GetButtonDown("S"))
        {
            selectINT += 1;
        }

        // The selection wraps both ways. With three points, S on index 2 gives 3, which becomes 0,
        // and W on 0 gives -1, which becomes 2.
        if(selectINT > FINALINT)
        {
            selectINT = 0;
        }
        if (selectINT < STARTINT)
        {
            selectINT = FINALINT;
        }

        PointerSelect();

        if (Input.GetButtonDown("LMB") && selectINT == STARTINT)
        {
            MC.ANIM2 = true;
            Invoke("PlayGame", time);
        }
        if (Input.GetButtonDown("LMB") && selectINT == 1)
        {
            MC.ANIM1 = true;
            Invoke("ChapterSelect", time);
        }
        if (Input.GetButtonDown("LMB") && selectINT == FINALINT)
        {
            MC.ANIM2 = true;
            Invoke("QuitGame", time);
        }
    }

    private void FixedUpdate()
    {
    }

    void PointerSelect()
    {
        // Moves the selector selectSpeed * deltaTime of the remaining distance each frame. For
        // example, with selectSpeed 10 at 60 frames per second it covers about a sixth of the
        // distance per frame.
        SelectorUI.position = Vector3.Lerp(SelectorUI.position, selectPoints[selectINT].position, selectSpeed * Time.deltaTime);
    }

    //IN ORDER//
    public void PlayGame()
    {
        SceneManager.LoadSceneAsync(LevelName);
    }

    public void ChapterSelect()
    {
        MC.ChangeToChapSele();
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
