using UnityEngine;

/// <summary>
/// Only holds a mission number for other code to read.
/// </summary>
public class h2JobMarker : MonoBehaviour
{
    // Start is called before the first frame update
    public int missionID;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
