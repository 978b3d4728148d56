using UnityEngine;

/// <summary>
/// Extra trigger that alerts the chaseAI on its parent object.
/// </summary>
public class enemyAlertTrigger : MonoBehaviour
{
    public Transform aiAgent;
    chaseAI ai;
    // Start is called before the first frame update
    void Start()
    {
        // Always replaces any Inspector value with the parent.
        aiAgent = transform.parent;
        ai = aiAgent.GetComponent<chaseAI>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            ai.sCoroutine();
        }
    }
}
