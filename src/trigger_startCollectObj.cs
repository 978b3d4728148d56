using UnityEngine;

/// <summary>
/// Starts a collect objective with objNumber items on first touch, then removes itself so it fires
/// once.
/// </summary>
public class trigger_startCollectObj : MonoBehaviour
{
    // Start is called before the first frame update
    public int objNumber;
    public GameObject doorObj;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        { 
            collectController.instance.startCollectObjective(objNumber);
            Destroy(this.gameObject);
        }
    }
}
