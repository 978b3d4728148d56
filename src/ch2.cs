/*
 * Tracks three objectives as 0 or 1 values, loads them from PlayerPrefs in Awake and exposes the
 * latest instance statically. objFinish marks one objective done in both the field and
 * PlayerPrefs, then recomputes allObjFin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Facepunch.Steamworks;
using UnityEngine.UI;

public class ch2 : MonoBehaviour
{
    public static ch2 instance;
    public int obj1fin, obj2fin, obj3fin, allObjFin;
    
    public void Awake()
    {
        instance = this;
        obj1fin = PlayerPrefs.GetInt("o1f", 0);
        obj2fin = PlayerPrefs.GetInt("o2f", 0);
        obj3fin = PlayerPrefs.GetInt("o3f", 0);
    }

    /// <summary>
    /// objNo is zero-based: 0, 1 and 2 map to the keys o1f, o2f and o3f, and any other value
    /// changes nothing.
    /// </summary>
    public void objFinish(int objNo)
    {
        switch (objNo)
        {
            case 0:
                obj1fin = 1;
                PlayerPrefs.SetInt("o1f", 1);
                checkObjList();
                break;
            
            case 1:
                obj2fin= 1;
                PlayerPrefs.SetInt("o2f", 1);
                checkObjList();
                break;
            
            case 2:
                obj3fin= 1;
                PlayerPrefs.SetInt("o3f", 1);
                checkObjList();
                break;
        }
    }

    void checkObjList()
    {
        // allObjFin becomes 1 once all three objectives are done.
        if (obj1fin != 1 || obj2fin != 1 || obj3fin != 1)
        {
            allObjFin = 0;
        }
        else
        {
            allObjFin = 1;
            // Only the completed state is persisted; a result of 0 is never written to
            // PlayerPrefs.
            PlayerPrefs.SetInt("aof", 1);
        }
    }
}
