/*
 * Shows the completed sprite on this Image for objective misNo (0 to 2), using the same o1f, o2f
 * and o3f PlayerPrefs keys as ch2. Awake applies the sprite if the key is already nonzero.
 * changeFace only writes the key and swapFACE only swaps the sprite, so updating both saved state
 * and display takes both calls.
 */
using UnityEngine;
using UnityEngine.UI;
using Facepunch.Steamworks;

public class ch2_faceChange : MonoBehaviour
{
    public Image img;
    public int misNo;
    public Sprite completed;
    void Awake()
    {
        img = GetComponent<Image>();
        switch (misNo)
        {
            case 0:
                if (PlayerPrefs.GetInt("o1f", 0) != 0) { img.sprite = completed; }
                break;
            
            case 1:
                if (PlayerPrefs.GetInt("o2f", 0) != 0) { img.sprite = completed; }
                break;
            
            case 2:
                if (PlayerPrefs.GetInt("o3f", 0) != 0) { img.sprite = completed; }
                break;
        }
    }

    void Update()
    {
        
    }

    public void changeFace()
    {
        switch (misNo)
        {
            case 0:
                PlayerPrefs.SetInt("o1f", 1);
                break;
            
            case 1:
                PlayerPrefs.SetInt("o2f", 1);
                break;
            
            case 2:
                PlayerPrefs.SetInt("o3f", 1);
                break;
        }
    }

    public void swapFACE()
    {
        img.sprite = completed;
    }
}
