using UnityEngine;

/// <summary>
/// Maze mode: after death, LMB spawns a new player at playerPos.
/// </summary>
public class MazeGame : MonoBehaviour
{

    public static bool isFinished;

    public static bool isDead;

    public GameObject player;
    public Transform playerPos;
    public Transform winObj;

    private Animator winAnim;

    // Start is called before the first frame update
    void Start()
    {   
        winAnim = winObj.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        if(isDead == true)
        {   
            if(Input.GetButtonDown("LMB"))
            {
            // The flag is cleared before spawning, so one click gives only one respawn.
            isDead = false;
                Instantiate(player, playerPos.position, playerPos.rotation);

            
        }
    }
}
}
