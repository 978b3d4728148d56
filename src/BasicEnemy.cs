/*
 * Moves the object back and forth between pos[0] and pos[1], starting at pos[0] from Awake.
 * isAtStart picks the destination and flips only when the position compares equal to one of the
 * two points.
 */
using UnityEngine;
public class BasicEnemy : MonoBehaviour
{
    public float speed;
    public float health;

    Animator anim;
    bool isAtStart = true;
    public Transform[] pos;
    private void Awake()
    {
        this.transform.position = pos[0].position;
    }

    void Update()
    {
        if (this.transform.position == pos[0].position)
        {
            isAtStart = true;
        }

        else if (this.transform.position == pos[1].position)
        {
            isAtStart = false;
        }
        if (isAtStart == true)
        {
            // Each frame covers speed * deltaTime of the remaining gap. With speed 2 at 0.02 s,
            // that is 4% of the gap.
            this.transform.position = Vector3.Lerp(this.transform.position, pos[1].position, speed * Time.deltaTime);
        }
        else
        {
            this.transform.position = Vector3.Lerp(this.transform.position, pos[0].position, speed * Time.deltaTime);
        }

    }

}
