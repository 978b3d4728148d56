/*
 * Caches the first child's Animator and this object's Rigidbody at start. Then, every frame, it
 * casts a ray straight down from the object's position and stores in grounded whether anything
 * lies within groundingRange.
 */
using UnityEngine;
using Facepunch.Steamworks;

public class ActorOLD : MonoBehaviour
{
    private Rigidbody rb;
    private bool moving;
    private bool grounded;
    public float groundingRange;
    
    //Getting Actor Stuffs
    private Transform actorModel;
    private Animator actorAnim;
    
    void Start()
    {
        actorModel = transform.GetChild(0);
        actorAnim = actorModel.GetComponent<Animator>();
        
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        CheckGround();
    }

    private void CheckGround()
    {
        RaycastHit hit;
         
        grounded = Physics.Raycast(transform.position, Vector3.down, out hit, groundingRange);
    }
}
