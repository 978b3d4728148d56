using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks;
using Steamworks.Data;

/// <summary>
/// Saves chapter progress only if it is higher, so replaying older chapters never lowers it.
/// </summary>
public class endHypothesisSave : MonoBehaviour
{
    public int chapEnd;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("chp",0) < chapEnd)
        {
            PlayerPrefs.SetInt("chp", chapEnd);
        }
    }
}
