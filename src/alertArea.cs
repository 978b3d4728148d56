using UnityEngine;

/// <summary>
/// Short-lived alert volume that removes itself after 0.2 seconds.
/// </summary>
public class alertArea : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       Destroy(gameObject, .2f); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Enemy"))
        {
            // Every object tagged Enemy that it touches must carry a gruntAI.
            other.GetComponent<gruntAI>().alertToPlayerPresence();
        }
    }
}
