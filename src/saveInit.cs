/*
 * On start, records the active scene's build index under "scn" so continueCheck can offer
 * continuing. When isDelete is set, it removes that key instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class saveInit : MonoBehaviour
{
    Scene s;
    public int m;
    public bool isDelete;
    // Start is called before the first frame update
    void Start()
    {
        s = SceneManager.GetActiveScene();
        m = s.buildIndex;
        if (!isDelete)
        {
            Save();
        }
        else { delete(); }

    }

    void Save()
    {
        PlayerPrefs.SetInt("scn", m);
    }
    void delete()
    {
        PlayerPrefs.DeleteKey("scn");
    }
}
