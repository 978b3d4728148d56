using UnityEngine;

/// <summary>
/// Pause toggle state, shared statically; it is reset to false on Start.
/// </summary>
public class pauseController : MonoBehaviour
{
    public static bool isPaused;
    public Transform Menu;
    Animator menuAnimation;
    // Start is called before the first frame update
    void Start()
    {
        isPaused = false;
        menuAnimation = Menu.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("ESC"))
        {
            if (isPaused == true)
            {
                Pause();
            }
            else
            {
                Play();
            }
        }
    }

    void Pause()
    {
    }

    void Play()
    {
    }
}
