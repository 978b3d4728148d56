using UnityEngine;
using Steamworks.Data;
/// <summary>
/// Unlocks the achievement with this id as soon as the object starts.
/// </summary>
public class ACHIEVEMENTS : MonoBehaviour
{
    public string id;
    // Start is called before the first frame update
    void Start()
    {
        Achievement a = new Achievement(id);
        a.Trigger(true);


    }
}
