/*
 * Places the player at this object's position in Awake, looking up the object named protag when
 * none is assigned.
 */
using UnityEngine;

public class PlayerStart : MonoBehaviour
{
    public GameObject player;
    void Awake()
    {
        if (player == null)
        {
            player = GameObject.Find("protag");
        }
        player.transform.position = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
