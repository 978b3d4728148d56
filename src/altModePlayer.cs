/*
 * Caches its Rigidbody at Start and samples the Horizontal and Vertical axes into h and v on each
 * physics step; nothing in this class applies them to the body.
 */
using UnityEngine;

public class altModePlayer : MonoBehaviour
{
    Rigidbody rb;
    public float playerSpeed;
    int wepIndex;
    bool isColorSwapped;
    public GameObject[] projectilesA;
    public GameObject[] projectilesB;
    float  waitA ;
    public float Interval ;
    public float chargeInt;
   
   
    float h;
    float v;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
       
    }

    void FixedUpdate()
    {

        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");
    }

    void Shoot()
    {
    }
}
