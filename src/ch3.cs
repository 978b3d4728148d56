/*
 * Each frame, compares vars.cash with the goal for the selected chDay and writes the result to the
 * static goalCompleted. The flag can therefore turn false again if cash drops below the goal.
 */
using UnityEngine;
using Facepunch.Steamworks;


public class ch3 : MonoBehaviour
{
    public static ch3 instance;
    public enum day
    {
        d1,
        d2,
        d3
    }

    public day chDay;
    
    public float day1Goal = 10000;
    public float day2Goal = 10000;
    public float day3Goal = 5000;

    public static bool goalCompleted;

    public void Awake()
    {
    }

    void Update()
    {
        // Goals use >=, so with day1Goal at 10000, exactly 10000 cash counts as completed.
        switch (chDay)
        {
            case day.d1:
                if (vars.cash >= day1Goal) { goalCompleted = true; }
                else { goalCompleted = false; }
                break;
            
            case day.d2:
                if (vars.cash >= day2Goal) { goalCompleted = true; }
                else { goalCompleted = false; }
                break;
            
            case day.d3:
                if (vars.cash >= day3Goal) { goalCompleted = true; }
                else { goalCompleted = false; }
                break;
        }
    }
}
