/*
 * Closes an animation event by choosing one of three exits in priority order. If endsScene is set,
 * the next scene loads asynchronously. If inGame is set, control returns to the player and the
 * EventStarter named after EventTracker.currentEvent is ended. Otherwise the next event in the
 * chain is started. DestroysSelf removes this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimEventEnd : MonoBehaviour
{
    public EventStarter nEVS;
  
    public EventStarter curr;

    [Header("Did we have a disabled actor / want to go the next scene?")]
    public bool disabledActor;
    [Header("Did we have a disabled actor / want to go the next scene?")]
    public bool endsScene;
    [Header("Did we have a disabled actor / want to go the next scene?")]
    public bool inGame; 
    public string nextSceneName;
    public string name;
    public GameObject disActor1;
    public GameObject disActor2;

    public void endAnim()
    {
        if(endsScene == true)
        {
            SceneManager.LoadSceneAsync(nextSceneName);
        }
        else if (inGame == true)
        {
            // An active GameObject must be named exactly as currentEvent's ToString(), or the
            // lookup finds nothing.
            name = EventTracker.currentEvent.ToString();
           curr = GameObject.Find(name).GetComponent<EventStarter>();
           // Player physics and the event flag are restored before the event's own endAnim runs.
           PlayerS.instance.enableRB();
           PlayerS.inEvent = false; 
            curr.endAnim();
          
        }
        else
        {
            // With no explicit next event, an existing player simply gets control back. Only when
            // there is no player does the chain continue through EventTracker.evs.
            if(nEVS == null)
            {
                if(PlayerS.instance != null)
                {
                    PlayerS.instance.enableRB();
                    PlayerS.inEvent = false;
                }
                else
                {
                   
                    nEVS = EventTracker.evs;

                    nEVS.StartNextEvent();
                }
               
            }
            else
            {
                nEVS.StartNextEvent();
            }
            
        }
    }

    /// <summary>
    /// Removes the whole GameObject, not just this component.
    /// </summary>
    public void DestroysSelf()
    {
        Destroy(this.gameObject); 
    }
}
