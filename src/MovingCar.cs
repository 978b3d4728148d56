/*
 * Moves a platform through the points array in order while the player rides it. The player is
 * parented to it so they travel with it, and the platform stops at the last point.
 */
using UnityEngine;

public class MovingCar : MonoBehaviour
{
    AudioSource audioBank;
    public AudioClip audioMovement;
    public GameObject playerT;
    public float StoppingDist;

    public float speed;
    int destIndex = 0;
    public Transform[] points;
    private bool isOnBoard;
    int maxPoint;
    void Start()
    {
        maxPoint = points.Length - 1;
        if (playerT == null)
        {
            playerT = GameObject.Find("PLAYER");
        }

        destIndex = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Holds destIndex at the last point. After the car reaches that point and the index goes
        // past it, this pulls the index back, so the car rests there.
        if(destIndex >= maxPoint)
        {
            destIndex = maxPoint;
        }

        

        if (isOnBoard)
        {
            if (destIndex <= maxPoint)
            {
                transform.position = Vector3.MoveTowards(transform.position, points[destIndex].position, speed * Time.deltaTime);
                // MoveTowards returns the target exactly once it is within one step, so the
                // equality test can pass.
                if(transform.position == points[destIndex].position)
                {
                    destIndex++;
                }
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isOnBoard = true;
            playerT.transform.parent = this.gameObject.transform;
        }
    }

    /// <summary>
    /// Any collider leaving the trigger stops the car and unparents the player.
    /// </summary>
    private void OnTriggerExit()
    {
        isOnBoard = false;
        playerT.transform.parent = null;
    }
}
