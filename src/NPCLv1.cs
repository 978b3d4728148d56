using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// NPC dialogue shown line by line from dLog while the player is within talkDist.
/// </summary>
public class NPCLv1 : MonoBehaviour
{
    public int index;
    public string[] dLog;

    public bool isTalking, isEnding;
    public float talkDist;
    public Transform dialogUI;
    Animator uiAnim;
    public Text txt;

    float r;

    // Start is called before the first frame update
    void Start()
    {
        index = 0;
        uiAnim = dialogUI.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        txt.text = dLog[index];
        uiAnim.SetBool("active", isTalking);

        if(Vector3.Distance(transform.position, PlayerS.pVector) < talkDist)
        {
            // The NPC looks at the player.
            transform.LookAt(PlayerS.pVector);
            
            if(Input.GetButtonDown("LMB"))
            {
                // The first click opens the dialogue at dLog[0]; later clicks step the lines.
                if(isTalking == true)
                {
                    Advance();
                }
                else
                {
                    StartTXT();
                }

            }
            if(Input.GetButtonDown("RMB") && isTalking == true)
            {
                EndB();
            }
        }
        else if(Vector3.Distance(transform.position, PlayerS.pVector) > talkDist && isTalking == true)
        {
            End();
        }

        // After walking away the box stays open 0.5 s (r) before closing.
        if(isTalking == false && isEnding == true)
        {
            if(r < 0.5f)
            {
                r += Time.deltaTime;
            }
            else if (r >= 0.5f)
            {  
                EndB();
            }
        }
    }

    void Advance()
    {
        // The last line stays up.
        if (index < dLog.Length - 1)
        {
            index++;
        }
        uiAnim.SetTrigger("a");
    }
    void StartTXT()
    {
        dialogUI.gameObject.SetActive(true);
        if(index != 0)
            index = 0;
        isTalking = true;
    }

    void End()
    {
        isTalking = false;
        isEnding = true;
        r = 0f;
    }
    void EndB()
    {
        isTalking = false;
        dialogUI.gameObject.SetActive(false);
        index = 0;
        isEnding = false;
    }


}
