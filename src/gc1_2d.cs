using UnityEngine;

/// <summary>
/// Fields only, with no behaviour.
/// </summary>
public class gc1_2d : MonoBehaviour
{
    public bool isRunning;
    public int maxGrabs;
    public int currGrabs;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
