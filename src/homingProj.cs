/*
 * Moves straight toward the object named "PLAYER" at speed units per second. Within distExplosion
 * of it, the projectile damages the player through PlayerH and is destroyed. Any trigger contact
 * destroys it without dealing damage.
 */
using UnityEngine;

public class homingProj : MonoBehaviour
{
    private GameObject player;
    public float speed;
    private Transform pT;
    public float distExplosion;

    public int dmg;

    // Start is called before the first frame update
    void Awake()
    {
        // An object with exactly this name must be in the scene when the projectile is created,
        // because the lookup runs only once.
        player = GameObject.Find("PLAYER");
        pT = player.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // MoveTowards never overshoots, so even with distExplosion 0 the projectile explodes once
        // it reaches the target position.
        transform.position = Vector3.MoveTowards(transform.position, pT.position, speed * Time.deltaTime);

        
        if(Vector3.Distance(transform.position, pT.position) <= distExplosion )
        {
            Explode(true);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Explode(false);
    }

    private void Explode(bool player)
    {

        
        if(player == true)
        {
            PlayerH.instance.PDMG(dmg);
        }
        
        Destroy(gameObject);
    }

    public void ChangeDirection()
    {

    }
}
