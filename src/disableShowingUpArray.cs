using UnityEngine;

/// <summary>
/// Logs once per frame for each destroyed entry in ar.
/// </summary>
public class disableShowingUpArray : MonoBehaviour
{
    public GameObject[] ar;

    // Update is called once per frame
    public void Update()
    {
        foreach (GameObject go in ar){
            if(go == null)
            {
                Debug.Log("all gone!");
            }
        }
    }
}
