/*
 * Routes projectile hits to an EHealth by colour ID. On a colour box, a matching colour kills at
 * once, as a perfect kill if health is still full, and every other hit deals one damage.
 * Interactable boxes instead enable or disable obj when the colour matches. Static boxes take
 * EHealth from their own object in Awake and mark it static.
 */
using UnityEngine;

public class hitBox : MonoBehaviour
{
    public EHealth h;
    private Collider col;

    public bool isColor, isStatic, isInteractable;

    public int color;

    [Header("INTERACTABLES")]
    public GameObject obj;
    public int iType; // 0 = object enabled - 1 = object disabled.

    

    void Awake()
    {
        col = GetComponent<Collider>();

        if(isStatic == true)
        {
            h = GetComponent<EHealth>();
            h.isStatic = true;
        }
    }

    public void onHitBoxEnter(int projID)
    {
        
        if(!isInteractable)
        {
            if(!isColor)
            {
                // Turning the collider off when health is 1 or less stops further hits from
                // reaching this box after this one.
                if(h.health <= 1)
                col.enabled = false;
                h.DMGEnemy(projID);
            }
            else if(projID == h.eID)
            {
                // For example, with startingHealth 3 a first matching shot gives a perfect kill,
                // but after one wrong-colour hit (health 2) a match gives a normal kill.
                if(h.health == h.startingHealth)
                {
                    h.KillEnemy(true);
                }else{
                h.KillEnemy(false);
                }
                col.enabled = false;
            }else{
                if(h.health <= 1)
                col.enabled = false;
                h.DMGEnemy(projID);
            }
        }else{
            if(projID == h.eID)
            {
                interact();
            }
        }
    }

    void interact()
    {
        // iType values other than 0 or 1 do nothing.
        switch(iType)
        {
            case(0):
            obj.SetActive(true);
            break;
            case(1):
            obj.SetActive(false);
            break;
        }
    }
}
