using UnityEngine;

/// <summary>
/// Fire only restarts the cooldown; nothing is spawned here.
/// </summary>
public class ProdiusWeapons : MonoBehaviour
{
    public float DMG;
    private Animator wepAnim;

    public Transform objSpawnPoint;
    public float projMeter;
    public float coolDown;
    private float coolDownA;
    public GameObject projectileToFire;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // coolDownA can go slightly negative; firing only needs it at or below zero.
        if (coolDownA > 0)
            coolDownA -= Time.deltaTime;

        if (Input.GetButtonDown("LMB") && coolDownA <= 0)
            Fire();
    }

    void FixedUpdate()
    {

    }

    void Fire()
    {
        coolDownA = coolDown;
    }
}
