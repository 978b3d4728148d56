/*
 * Counts cleared bonuses (0 to 3) in Awake and publishes HA_level plus that count in static
 * addToPH, so HA_level 2 with two bonuses cleared gives 4.
 */
using UnityEngine;

public class s5_progress : MonoBehaviour
{
    public bool bonus1Clear, bonus2Clear, bonus3Clear;

    public int bonusHealthandAmmo;
    public int HA_level;
    

    public static int addToPH;
 
    void Awake()
    {
       if (bonus1Clear == true)
       {
            bonusHealthandAmmo++;
       }
       if (bonus2Clear == true)
       {
            bonusHealthandAmmo++;
       }
       if (bonus3Clear == true)
       {
            bonusHealthandAmmo++;
       }
   
       addToPH = HA_level + bonusHealthandAmmo;
        
    }

    void Start()
    {

    }

    void Update()
    {
        
    }


}
