using UnityEngine;

public class subCheck : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removed once the stored sub value is nonzero.
        if (PlayerPrefs.GetInt("sub", 0) != 0)
        {
            Destroy(this.gameObject);
        }
    }

}
