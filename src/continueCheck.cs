/*
 * Shows the second object when a saved scene index exists under "scn", otherwise the first; needs
 * two entries.
 */
using UnityEngine;

public class continueCheck : MonoBehaviour
{
    public GameObject[] taleOf2;
    void Start()
    {
        if (PlayerPrefs.HasKey("scn"))
        {
            taleOf2[0].SetActive(false);
            taleOf2[1].SetActive(true);
        }
        else
        {
            taleOf2[0].SetActive(true);
            taleOf2[1].SetActive(false);
        }
    }
}
