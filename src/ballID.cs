/*
 * Ball for the sorting holes. Locking in adds a point, plays the exciting sting and destroys the
 * ball; a wrong hole teleports it to startArea and plays the fail sting.
 */
using UnityEngine;

public class ballID : MonoBehaviour
{

    public int id;
    Renderer r;
    Material mat;
    public Texture finishedTexture;

    public bool isLocked;

    Rigidbody rb;

    Vector3 startingPos;

    public Transform startArea;


    private void Awake()
    {
        startingPos = this.transform.position;
        rb = this.GetComponent<Rigidbody>();
        r = this.GetComponent<Renderer>();
        mat = r != null ? r.sharedMaterial : null;
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// isLocked is set just before Destroy, so it can only be observed during the rest of this
    /// frame.
    /// </summary>
    public void lockInPlace()
    {
        isLocked = true;
        sideActivityCont.instance.addScore();
        soundManager.instance.playExciteSting();

        Destroy(this.gameObject);
    }

    public void returnToSender()
    {
        // Only the position changes; the move goes to the startArea transform.
        this.transform.position = startArea.position;
        soundManager.instance.playFailSting();
    }
}
