/*
 * A collision with the Player-tagged object spawns an explosion, removes the helicopter and ends
 * the game.
 */
using UnityEngine;

public class heliController : MonoBehaviour
{
    public float x,y, speed, turnSpeed;
    Vector3 mov;
    public Transform heliModel;
    public GameObject explosionParticle;

    Rigidbody rb;

    void Start()
    {
        heliModel = transform.GetChild(0);
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.CompareTag("Player"))
        {    
            Instantiate(explosionParticle, transform.position, transform.rotation);
            // Destroy takes effect at the end of the frame, so endGame still runs.
            Destroy(gameObject);
            gameEnd.instance.endGame();
        }

    }

}
