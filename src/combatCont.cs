/*
 * Keeps the perfect-kill combo in a static counter capped at 8. Each frame it shows the combo UI
 * only while the counter is above zero and writes the number to pfTXT. Start sets the counter to
 * zero, and EHealth sets it back to zero on a non-perfect kill.
 */
using UnityEngine;
using UnityEngine.UI;

public class combatCont : MonoBehaviour
{

    public static combatCont instance;

    public static int perfectCounter;

    public GameObject perfectUI;

    private Animator perfectAnim;    

    public Text pfTXT;

    void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {

        perfectUI.SetActive(false);
        perfectAnim = perfectUI.GetComponent<Animator>();
        perfectCounter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(perfectCounter == 0 && perfectUI.activeInHierarchy == true)
        {
            perfectUI.SetActive(false);
        }else if(perfectCounter > 0 && perfectUI.activeInHierarchy == false)
        {
            perfectUI.SetActive(true);
        }

        pfTXT.text = perfectCounter.ToString();
    }

    public void addScore()
    {
        if(perfectCounter >= 8)
        {
            return;
        }
        // The animation trigger fires only from the second kill of a streak onward; the first kill
        // just makes Update show the UI.
        if(perfectCounter != 0)
        {
            perfectAnim.SetTrigger("a");
        }
        
        perfectCounter += 1;
    }
}
