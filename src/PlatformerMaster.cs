/*
 * Opens a gate once Score exactly equals ScoreToOpen. completed never resets, so the gate's Open
 * parameter stays true afterwards; it is applied one frame after the match.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlatformerMaster : MonoBehaviour
{
    public int Score;
    public int ScoreToOpen;
    bool completed;

    public Transform Player;
    public Transform Gate;

    Animator GateAnim;
    void Awake()
    {
        GateAnim = Gate.GetComponent<Animator>();
        completed = false;
    }

    // Update is called once per frame
    void Update()
    {
        GateAnim.SetBool("Open", completed);
        if(Score == ScoreToOpen)
        {
            completed = true;
        }
    }
}
