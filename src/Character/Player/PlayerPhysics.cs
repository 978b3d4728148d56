using UnityEngine;

namespace Character.Player{
    /// <summary>
    /// Runs, jumps and tilts a character along sloped ground. Movement input is read only while
    /// both feet report walkable ground.
    /// </summary>
    public class PlayerPhysics : MonoBehaviour{
        [SerializeField] float speed = 14;
        [SerializeField] float jump = 10;
        [SerializeField] float friction = 1;
        [SerializeField] float acceleration = 35;
        [SerializeField] float surfaceAngleLimit = 55;  //Maximum angle between player and ground to be considered walkable.
        Rigidbody2D rigidbody;
        Transform playerModel;
        Animator animator;
        PhysicsMaterial2D physicsMaterial;
        Collider2D collider;
        RaycastHit2D leftFootHit;
        RaycastHit2D rightFootHit;
        Vector2 runVelocity;
        Vector2 surfaceVelocity;
        bool jumping = false;
        bool grounded = false;

        //Initialization.
        void Awake(){
            rigidbody = GetComponent<Rigidbody2D>();
            playerModel = transform.GetChild(0);    //Get first child transform and store it in playerModel for rotation changes.
            animator = playerModel.GetComponent<Animator>();
            collider = GetComponent<Collider2D>();
            // Changing friction on a shared material affects every collider that uses that same
            // material.
            physicsMaterial = collider.sharedMaterial;  //Shared material because we don't want to create an instance of a material for each object.
            UpdateFriction(friction);
        }

        void FixedUpdate(){ //Physics calculations, normal Update can produce jitter and this is not a particularly complex game so FixedUpdate will suffice.
            // While airborne, input, jump and the run animation flag are all left untouched.
            if(grounded){
                Vector2 input = new Vector2(Input.GetAxisRaw("Horizontal"), 0);  //Get properly formated input.
                Vector2 runVelocity = transform.TransformDirection(input) * speed;  //Desired velocity for upcomming frame.

                // With speed 14, current velocity 4 and acceleration 35, the force is (14 - 4) *
                // 35 = 350, shrinking as velocity nears the target.
                Vector2 force = (runVelocity - rigidbody.velocity) * acceleration;    //force = deltaVelocity * acceleration
                
                if(runVelocity != Vector2.zero){    //Only wire the force if the player is actually moving to avoid sticking to walls.
                    rigidbody.AddForce(force);
                    UpdateFriction(0);
                }else UpdateFriction(friction);    //Make sure the character doesn't slide when not moving.
                
                //Apply a continuous jump force, credits to Schell (The art of game design).
                if(Input.GetButton("Jump")) rigidbody.AddForce(transform.up * jump, ForceMode2D.Impulse);
                animator.SetBool("run", Input.GetAxisRaw("Horizontal") != 0);
            }
        }

        void Update(){  //For basic rendering work and raycasts.
            // Full sideways speed turns the model to face along minus x; at rest it faces plus z.
            playerModel.transform.localRotation = Quaternion.Slerp(playerModel.transform.localRotation, Quaternion.LookRotation(new Vector3(-rigidbody.velocity.normalized.x, 0, 1 - Mathf.Abs(rigidbody.velocity.normalized.x))), Time.deltaTime * 6);

            Vector2 start = transform.position + transform.right * 0.4f + transform.up * 0.5f;  //Align with player's feet.
            leftFootHit = Physics2D.Raycast(start + (Vector2)transform.up * 0.5f, -transform.up, 0.7f);
            rightFootHit = Physics2D.Raycast(start - (Vector2)transform.right * 0.8f + (Vector2)transform.up * 0.5f, -transform.up, 0.7f);

            // A foot counts only if its ray hits and the surface normal is within the limit of
            // world up, under 55 degrees by default.
            bool leftFootGrounded = leftFootHit && Vector2.Angle(leftFootHit.normal, Vector2.up) < surfaceAngleLimit;
            bool rightFootGrounded = rightFootHit && Vector2.Angle(rightFootHit.normal, Vector2.up) < surfaceAngleLimit;

            if(leftFootGrounded && rightFootGrounded){  //Make sure the player is standing over grounded ground.
                if(!grounded){
                    animator.SetBool("jump", false);
                    grounded = true;
                }

                // The right-to-left foot vector becomes the body's local right, so the body lies
                // parallel to the slope under both feet.
                transform.rotation = Quaternion.FromToRotation(Vector3.right, leftFootHit.point - rightFootHit.point);   //Rotate character usiing both raycast heights to make it stick with the suface.
            }
            else{
                if(grounded){
                    animator.SetBool("jump", true);
                    grounded = false;
                    // Zero friction on leaving the ground stops the body from catching on walls
                    // mid-air.
                    UpdateFriction(0);
                }

                // The body eases back upright at a rate of 6 per second while not grounded.
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.identity, Time.deltaTime * 6);
            }
        }

        /// <summary>
        /// The collider is toggled on every call, which happens every fixed step while grounded.
        /// </summary>
        void UpdateFriction(float _friction){   //Update Rigidbody friction.
            physicsMaterial.friction = _friction;
            collider.enabled = false;   //We need to enable/disable the collider for a friction update to take place.
            collider.enabled = true;
        }

        // https://gamedev.stackexchange.com/questions/185503/how-does-a-side-scroller-player-control-in-celeste-and-others-such-as-super-me
        //https://gamedev.stackexchange.com/questions/159271/rigidbody2d-accelerate-to-velocity
    }
}
