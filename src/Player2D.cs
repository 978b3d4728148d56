using UnityEngine;

/// <summary>
/// 2D controller that reads input only.
/// </summary>
public class Player2D : MonoBehaviour
{
    public float pSpeed;
    public float rotSpeed;

    private float h, v;
    private Rigidbody2D rb;
    private bool isCrouching;
    private bool isGrounded;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        v = Input.GetAxis("Vertical");
        // Zero input also counts as crouching, and nothing here ever clears the flag.
        if (v <= 0)
        {
            isCrouching = true;
        }
    }

    private void FixedUpdate()
    {
        h = Input.GetAxis("Horizontal");

    }
}
