/*
 * Target that plays its Die animation and loses its BoxCollider once Health is exactly zero. Start
 * sets Health to 100 whatever the inspector holds.
 */
using UnityEngine;

public class Target_Destructible : MonoBehaviour {
    public Animator objAnimation;
    public Collider objCollider;
    public float Health;
    bool isDead;
	// Use this for initialization
	void Start () {
        objAnimation = GetComponent<Animator>();
        objCollider = GetComponent<BoxCollider>();
        Health = 100;
        isDead = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Health == 0)
        {
            isDead = true;
            objAnimation.SetBool("Die", isDead);
            // Only the collider is destroyed, so the object and its animation stay while it stops
            // colliding.
            Destroy(objCollider);
        }
	}
    public void GetDamaged(float Damage)
    {

    }
}
