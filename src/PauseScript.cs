/*
 * ESC toggles a pause and mirrors the static isPaused into the "Pause" bool on UItoEnable's
 * Animator. Pausing starts a countdown, and Time.timeScale drops to 0 only after timetoTruePause
 * seconds, so the game keeps running during that delay. Unpausing restores timeScale to 1 at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{
    public Transform UItoEnable;
    Animator UIAnim;

    public static bool isPaused;

    public static int menuSelect;

    public float timetoTruePause;
    float timetoTruePauseA;

    // Start is called before the first frame update
    void Start()
    {
        UIAnim = UItoEnable.GetComponent<Animator>();
        
    }

    // Update is called once per frame
    void Update()
    {
        //Pauses Game
        UIAnim.SetBool("Pause", isPaused);
        if (Input.GetButtonDown("ESC"))
        {
          if(isPaused == true)
            {
                unPause();
            }
          else
            {
                pause();
            }
        }
        if(isPaused == true)
        {
            //tiny delay
            if(timetoTruePauseA > 0f)
            {
                // This uses scaled time, which still advances here because timeScale stays 1 until
                // the countdown ends.
                timetoTruePauseA -= Time.deltaTime;
            }
            if(timetoTruePauseA <= 0f)
            {
                Time.timeScale = 0;
            }
        }
      
    }

    public void unPause()
    {
      isPaused = false;
      Time.timeScale = 1;
    }
    public void pause()
    {
        isPaused = true;
        timetoTruePauseA = timetoTruePause;
    }


}
