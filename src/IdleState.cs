using UnityEngine;

/// <summary>
/// Shows idleUI whenever the countdown has run out, and hides it while time remains.
/// </summary>
public class IdleState : MonoBehaviour
{
    public float timetoIdle;
    private float timetoIdleA;
    public Transform idleUI;
    private Animator uiAnimator;
    // Start is called before the first frame update
    void Start()
    {
        uiAnimator = idleUI.GetComponent<Animator>();
        timetoIdleA = timetoIdle;
    }

    // Update is called once per frame
    void Update()
    {
        // timetoIdleA starts at zero, so the UI shows from the first frame unless something sets
        // the countdown.
        if (timetoIdleA <= 0)
        {
            idleUI.gameObject.SetActive(true);
        }
        else
        {
            timetoIdleA -= Time.deltaTime;
            idleUI.gameObject.SetActive(false);
        }

        
    }
}
