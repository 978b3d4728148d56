/*
 * Sorting hole. A ball entering the trigger is compared with holeID: a match locks in and scores,
 * and any other ball is sent back to its start area.
 */
using UnityEngine;

public class ballHole : MonoBehaviour
{

    public int holeID;

    private ballID ball;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Assumes every collider that enters has a ballID component.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        ball = other.gameObject.GetComponent<ballID>();
        if (holeID == ball.id)
        {
            winBall();
        }
        else
        {
            failBall();
        }
    }

    public void failBall()
    {
        ball.returnToSender();
    }

    public void winBall()
    {
        ball.lockInPlace();
    }
}
