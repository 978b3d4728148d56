using UnityEngine;

/// <summary>
/// Empty behaviour, so attaching it has no effect on play.
/// </summary>
public class StoryBeatInterval : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
