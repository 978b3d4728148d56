using UnityEngine;

/// <summary>
/// Holds a segment number for this combat mini-game as a static instance.
/// </summary>
public class ch2majGC : MonoBehaviour
{
    public static ch2majGC instance;
    public int segment;
    void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void startMaj()
    {

    }
}
