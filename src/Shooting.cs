/*
 * Handles the first-person weapon: three fire modes chosen by number keys or the scroll wheel, a
 * fractional ammo pool that refills over time and is shown on a slider, and a hitscan shot. Update
 * adjusts ammo limits from combatCont.perfectCounter, refills ammo, handles switching and fires on
 * left click only while PlayerS.isLooking. getID keeps the weapon texture and the pulse and line
 * colors in step with shootID, and Fire spends one ammo per shot.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shooting : MonoBehaviour
{
    public LayerMask shootingLayer;
    public Slider slide;
    
    public Color sRed, sYellow, sBlue;
    public Transform sPoint;

    int shootID;
    public int maxInt;

    public Transform uiObj;
    public Image pulse, pLine;
    GameObject p1, p2;

    public float interval;
    float intervalA;
    /// <summary>
    /// Ammo is a float that regrows by ammoReturnTimeModifier per second and is clamped to maxAmmo.
    /// </summary>
    public float ammoAMT, maxAmmo;
    public float ammoReturnTimeModifier;
    public static Shooting instance;
    float switchIntervA, switchInterv = 0.05f;
    
    public GameObject[] projectile;
    public GameObject alertArea;
    AudioSource weaponAudio;
    public AudioClip weaponFire, weaponSwitch, weaponNoAmmo;
    public Texture[] tex;

    public Transform weaponModel;
    Animator weaponAnim;
    public SkinnedMeshRenderer mesh;

    float Y;
    bool carry;
    public static bool holding;

    private void Awake()
    {
        ammoAMT = maxAmmo;


        // Awake looks up the objects named pLine and pulse and takes their Image components, so
        // getID can color them from Start.
        if(p1 == null)
        {
            p1 = GameObject.Find("pLine");
        }

        if(p2 == null)
        {
            p2 = GameObject.Find("pulse");
        }
        pulse = p2.GetComponent<Image>();
        pLine = p1.GetComponent<Image>();

    }

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        //sets the starting ammo regen speed
        ammoReturnTimeModifier = .20f;
        mesh = weaponModel.GetChild(1).GetComponent<SkinnedMeshRenderer>();
        weaponAudio = GetComponent<AudioSource>();
        weaponAnim = weaponModel.GetComponent<Animator>();
        getID();
    }

    // Update is called once per frame
    void Update()
    {
        //things that affect the ammo return/max ammo/etc

        //note that these only apply to perfect CC, and blocking attacks multiple times
        if(combatCont.perfectCounter != 0)
        {
            // Each perfect counter raises the cap and refill rate, so perfectCounter 2 gives
            // maxAmmo 6 and a refill of 1.2 per second; this is reapplied every frame while the
            // counter is nonzero.
            maxAmmo = 4 + combatCont.perfectCounter; 
            ammoReturnTimeModifier = .80f + (combatCont.perfectCounter * 0.2f);
            Debug.Log(ammoReturnTimeModifier.ToString());
            slide.maxValue = maxAmmo;
        }

        //switches to standard weapon
        if (Input.GetButtonDown("1"))
        {
            // Number keys pick a mode directly; the switch sound plays, then getID recolors.
            shootID = 0;
            wepSwitchVis();
            getID();
        }

        //switches to early modern weapon(crossbow analog)
        if (Input.GetButtonDown("2"))
        {
            shootID = 1;
            wepSwitchVis();
            getID();
        }
        
        //switches to modern weapon
        if (Input.GetButtonDown("3"))
        {
            shootID = 2;
            wepSwitchVis();
            getID();
        }

        if(ammoAMT < maxAmmo)
        {
            ammoAMT += Time.deltaTime * ammoReturnTimeModifier;
        }

        if(ammoAMT > maxAmmo)
        {
            ammoAMT = maxAmmo;
        }
        slide.value = ammoAMT;

        if(PlayerS.isLooking == true)
        {
            mesh.enabled = true;
        }
        else
        {
            mesh.enabled = false;
        }

        //gets the Y axis of the scroll wheel, accounts for cycling in both directions
        Y = Input.GetAxis("Mouse ScrollWheel");

        //cool down for wep switch and shooting while on screen
        if(intervalA > 0)
        {
            intervalA -= Time.deltaTime;
        }

        if(switchIntervA > 0)
        {
            switchIntervA -= Time.deltaTime;
        }

        //only while the game is not paused
        if(metaCont.isPaused == false)
        {
          
          // Scrolling up steps to the next mode and wraps from maxInt to 0, while scrolling down
          // wraps from 0 to maxInt; both wait for the fire cooldown.
          if(Y > 0 && intervalA <= 0)
          {
              wepSwitchVis();

          if(shootID >= maxInt)
          {
              shootID = 0;
          }
          else
          {
            shootID++;
          }
          getID();
          }

          if(Y < 0 && intervalA <= 0)
          {
               wepSwitchVis();

          if(shootID <= 0)
          {
              shootID = maxInt;
          }
          else
          {
            shootID--;
          }
          getID();
          }
        }

        //what to do if you're actually controlling the character and are in these events(not event cinematics)
        if(PlayerS.isLooking == true)
        {
            if (Input.GetButtonDown("LMB") && intervalA <= 0)
            {
                Fire(shootID);
            }
        } 
    }

    void Fire(int ID)
    {
        // A shot needs at least one whole ammo, so 0.9 plays the empty clip instead.
        if(ammoAMT >= 1f && ammoAMT <= maxAmmo)
        {
            weaponAnim.SetTrigger("fire");
            intervalA = interval;
            weaponAudio.clip = weaponFire;
            weaponAudio.PlayOneShot(weaponAudio.clip);
            ammoAMT--;
            RaycastHit hit;

            // Casts a ray from sPoint forward up to 10000 units on shootingLayer, with trigger
            // colliders included.
            if(Physics.Raycast(sPoint.position, sPoint.forward, out hit, 10000f, shootingLayer, QueryTriggerInteraction.Collide))
            {
                hitBox hb = hit.transform.GetComponent<hitBox>();
                if(hb != null)
                {
                    // A hitBox on the hit object receives the mode ID, and alertArea is spawned at
                    // that object's position rather than at the hit point.
                    hb.onHitBoxEnter(ID);
                    Instantiate(alertArea, hit.transform.position, hit.transform.rotation);
                }
                else
                {
                    // Other surfaces get the mode's impact effect at the hit point, facing along
                    // the surface normal, removed after 1 second.
                    GameObject effectImpact =  Instantiate(projectile[ID], hit.point, Quaternion.LookRotation(hit.normal));
                    Destroy(effectImpact, 1);
                    Debug.Log("No Enemy Found");
                }
            }

        }
        else
        {
            weaponAudio.clip = weaponNoAmmo;
            weaponAudio.PlayOneShot(weaponAudio.clip);
        }
        
    }

    void getID()
    {
        // sharedMaterial is changed, so every renderer using that material shows the new texture;
        // tex needs an entry per mode, and IDs without a case keep the previous colors.
        mesh.sharedMaterial.SetTexture("_MainTex", tex[shootID]);
       switch(shootID)
       {
            case 0:
            pulse.color = sRed;
            pLine.color = sRed;
            break;

            case 1:
            pulse.color = sYellow;
            pLine.color = sYellow;
            break;
      
            case 2:
            pulse.color = sBlue;
            pLine.color = sBlue;
            break;
       
       }
    }

    void wepSwitchVis()
    {
        // switchIntervA is refilled here and counts down in Update.
        switchIntervA = switchInterv;
        
        weaponAudio.clip = weaponSwitch;
        weaponAudio.PlayOneShot(weaponAudio.clip);
        
    }

    /// <summary>
    /// Returns to the base limits: cap 4, ammo trimmed to 4 if above, and a refill of 0.8 per
    /// second.
    /// </summary>
    public void restartValues()
    {
        if(ammoAMT >= 4)
        {
            ammoAMT = 4f;
        }
        maxAmmo = 4f;
        slide.maxValue = maxAmmo;
        ammoReturnTimeModifier = .8f;
    }
}
