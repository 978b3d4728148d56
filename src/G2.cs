/*
 * Declares gc_2d, whose static Score and HighScore are shared by every instance. It also declares
 * player2D, which caches its Rigidbody in Start; its other methods have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class gc_2d : MonoBehaviour {
    public static int Score = 0;
    public static int HighScore = 0;
    public Text[] scores;
    // Use this for initialization
    void Start () {

    }
    void Update () {
       
    }
}

public class player2D : MonoBehaviour {
    public float speed;
    float h;
    float v;
    Rigidbody rb;
    // Use this for initialization
    void Start()
    {
        rb=GetComponent<Rigidbody>();
    }
    void Update()
    {
    }
    void FixedUpdate()
    {
    }
    void OnTriggerEnter(Collider other)
    {
    }
}
