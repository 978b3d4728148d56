using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cut image event: finds "cutUI" by name when it isn't set, and reads its Image.
/// </summary>
public class CutEvent : MonoBehaviour
{
    public GameObject cutUI;
    Image cutIMG;

    public Sprite cutSprite;

    AudioSource audio;
    public AudioClip cutClip;

    public float cutTime;
    float cutTimer;
    // Start is called before the first frame update
    void Start()
    {
        if(cutUI == null)
        {
            cutUI = GameObject.Find("cutUI");
        }
        // Needs an Image on the cutUI object; StartCut does nothing yet.
        cutIMG = cutUI.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartCut()
    {
    }
}
