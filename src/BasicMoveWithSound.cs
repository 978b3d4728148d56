/*
 * Moves a CharacterController along x on the Horizontal axis. It plays clipA from Awake at zero
 * volume, raises it to 0.7 while horizontal input is held and lowers it to 0 otherwise. The first
 * child's Animator gets the Anim flag on the same test.
 */
using UnityEngine;

public class BasicMoveWithSound : MonoBehaviour
{
    AudioSource aud;
    public AudioClip clipA;
    public float speed;
    CharacterController CC;
    float h;
    Vector3 movedir;
    Transform player;
    Animator PlayerAnimator;
    // Use this for initialization
    void Awake()
    {
        player = this.transform.GetChild(0);
        PlayerAnimator = player.GetComponent<Animator>();
        aud = GetComponent<AudioSource>();
        aud.clip = clipA;
        // The clip starts playing silent, so Update switches the sound on and off through volume
        // alone.
        aud.volume = 0;
        aud.Play();
        CC = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        h = Input.GetAxisRaw("Horizontal");
        PlayerAnimator.SetBool("Anim",h!=0);
        if (h != 0)
        {
            aud.volume = 0.7f;
        }
        else if (h < 1)
        {
            aud.volume = 0;
        }
    }
    void FixedUpdate()
    {
        h = Input.GetAxisRaw("Horizontal");
        // GetAxisRaw gives -1, 0 or 1 for keys, so speed is the movement in units per second.
        movedir = new Vector3(h * speed, 0, 0);
        CC.Move(movedir * Time.deltaTime);
    }
}
