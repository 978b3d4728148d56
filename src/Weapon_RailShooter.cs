/*
 * Rail-shooter gun. FixedUpdate places target within ±LimitX by ±LimitY from input and turns the
 * gun toward it. Update fires on LMB no more often than once every fireRate seconds. Each shot
 * triggers the Fire animation and lowers AmmoCount by one.
 */
using UnityEngine;

public class Weapon_RailShooter : MonoBehaviour {
    public float LimitX;
    public float LimitY;
    AudioSource WeaponAudio;
    public AudioClip[] AudioClips;
    public int AmmoCount;
    public float ReticleSpeed;
    public float fireRate;
    float nextFire;
    Animator WeaponAnimate;
    public Transform FirePoint;
    public Transform target;
    float h;
    float v;
    // Use this for initialization
    void Start()
    {
        FirePoint = this.transform.GetChild(0);
        WeaponAnimate = GetComponent<Animator>();
        WeaponAudio = GetComponent<AudioSource>();
    }
    void FixedUpdate()
    {
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");
        // target stays on the z = 0 plane. Full right and up input with LimitX 3 and LimitY 2 puts
        // it at (3, 2, 0).
        target.position = new Vector3(h * LimitX, v * LimitY, 0);
        transform.Rotate(v, h, 0);
        // LookAt replaces the rotation Rotate just applied, so the final facing points at target.
        transform.LookAt(target);
    }
    // Update is called once per frame
    void Update()
    {
        // A click is read here: FixedUpdate misses the frames with no physics step.
        if (Input.GetButtonDown("LMB") && Time.time > nextFire)
        {
            Shoot();
            // fireRate 0.25 allows four shots per second.
            nextFire = Time.time + fireRate;
            Debug.Log("Test");
        }
    }
    void Shoot()
    {
        WeaponAnimate.SetTrigger("Fire");
        AmmoCount-=1;
        // Shots are not blocked at zero ammo. Each shot at or below zero calls PlayOutOfAmmoClip.
        if (AmmoCount <= 0)
        {
            PlayOutOfAmmoClip();
        }
    }
    void PlayOutOfAmmoClip()
    {

    }
}
