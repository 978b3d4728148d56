/*
 * Counts correct answers in a static field shared by every instance; a checking instance whose
 * Start sees at least max resets the count and adds 500 cash.
 */
using UnityEngine;

public class majCheck : MonoBehaviour
{
   
    public static int correctAns;
    public int max = 3;
    public int curr;

    public bool isChecking;

    void Start()
    {
        if(isChecking == true && correctAns >= max)
        {
            finishMaj();
        }

        curr = correctAns;
    }

    void finishMaj()
    {
        correctAns = 0;
        vars.addCash(500);
    }

    public static void addInt()
    {
        correctAns++;
    }
}
