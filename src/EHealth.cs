/*
 * Tracks an enemy's hit points and handles its death. hitBox calls DMGEnemy or KillEnemy with
 * projectile colour IDs; DMGEnemy removes a point and tints the mesh's first four materials with
 * hurtColors[eID] for a window that Update fades back to the start colour. KillEnemy either starts
 * a linked event or adds score, changes the quota and spawns an object, then for non-static
 * enemies runs cgDeath. cgDeath swaps materials, notifies the wave event, flags the grunt AI dead
 * and destroys the object after timeToDestroy. Awake must run first, because it sets health and
 * eID and caches the components.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class EHealth : MonoBehaviour
{
    public enum ec {green, purple, orange}
    public ec EnemyColor;
    public int eID;
    public bool debug;
    public int health, startingHealth;
    private gruntAI gAI;

    public SkinnedMeshRenderer eSMR;

    private Material enemyMaterial;
    private Color startCol;
    public float colChangeSpd;

    private float invulnTimeA;
    public float invulnTime = 0.25f;
    public float timeToDestroy;

    bool invuln;

    bool killedEnemy;

    public Material[] deathMaterial;
    public Material[] perfectDeathMaterial;

    public Material perfectDeathMaterialStatic;

    public GameObject deathParticles;

    private Transform enemy;

    public Color[] hurtColors;
    Animator enemyAnim;

    private GameObject gObject;

    NavMeshAgent nm;

    void Awake()
    {
        health = startingHealth;
        // eID follows the inspector colour (green 0, purple 1, orange 2) and indexes hurtColors,
        // so that array needs an entry for each colour in use.
        getColor(EnemyColor);
        gAI = GetComponent<gruntAI>();

        

        if(GetComponent<Animator>())
        {
            enemyAnim = GetComponent<Animator>();
        }
        
        // Static enemies skip this lookup, so eSMR keeps its inspector value. Non-static ones need
        // the skinned mesh on child 0 and a child at index 2, which is destroyed on death; their
        // first material's colour becomes the colour hurt tints fade back to.
        if(!isStatic)
        {
        nm = GetComponent<NavMeshAgent>();
        eSMR = transform.GetChild(0).GetComponent<SkinnedMeshRenderer>();
        startCol = eSMR.materials[0].color;
        gObject = transform.GetChild(2).gameObject;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void getColor(ec col)
    {

        switch(col)
        {
            case(ec.green):
            eID = 0;
            break;

            case(ec.purple):
            eID = 1;
            break;

            case(ec.orange):
            eID = 2;
            break;

            default:
            break;

        }

    }

    // Update is called once per frame
    void Update()
    {

        // While invulnerable, the four tinted materials ease toward startCol each frame; for
        // example, colChangeSpd 10 at 60 fps closes about a sixth of the remaining gap per frame.
        // Once invulnTimeA reaches invulnTime, the colour is set straight back and invuln clears.
        if(invuln == true)
        {
            if(invulnTimeA < invulnTime)
            {
                invulnTimeA += Time.deltaTime;
                eSMR.materials[0].color = Color.Lerp(eSMR.materials[0].color, startCol, colChangeSpd * Time.deltaTime);
                eSMR.materials[1].color = Color.Lerp(eSMR.materials[1].color, startCol, colChangeSpd * Time.deltaTime);
                eSMR.materials[2].color = Color.Lerp(eSMR.materials[2].color, startCol, colChangeSpd * Time.deltaTime);
                eSMR.materials[3].color = Color.Lerp(eSMR.materials[3].color, startCol, colChangeSpd * Time.deltaTime);
            }
            else if(invulnTimeA >= invulnTime)
            {
                
                invuln = false;
                eSMR.materials[0].color = startCol;
                eSMR.materials[1].color = startCol;
                eSMR.materials[2].color = startCol;
                eSMR.materials[3].color = startCol;
            }

            

        }

    }

    public bool isStatic;

    public bool isTiedToEvent;

    public void KillEnemy(bool isPerfect ) 
    {

        // Event-tied enemies only play the sound, the animation and the material change and start
        // evsOnKill; they skip scoring, quota, spawning and destruction.
        if(isTiedToEvent)
        {
            soundManager.instance.playPerfectDeath();
            if(enemyAnim != null)
            enemyAnim.SetTrigger("d");
            if(perfectDeathMaterialStatic != null)
            eSMR.material = perfectDeathMaterialStatic;
            evsOnKill.StartNextEvent();
        }else{

        // Side-activity scoring runs only when that controller exists in the scene.
        if(sideActivityCont.instance != null)
        sideActivityCont.instance.addScore();

        if(quotaTied)
        quotaHandler.instance.modifyQuota(quotaAmt);

        if(spawnsObj)
        Instantiate(spawnedObj, transform.position, transform.rotation);

        // A static enemy with an Animator only gets the death trigger and stays in the scene;
        // without an Animator it is destroyed at once.
        if(isStatic)
        {
            if(enemyAnim != null)
            enemyAnim.SetTrigger("d");
            else
            Destroy(gameObject);

        }else{
        // A perfect kill adds to the combo counter, while any other kill sets
        // combatCont.perfectCounter back to zero and resets the shooting values. The argument
        // picks which material set cgDeath applies.
        if(isPerfect)
        {
            combatCont.instance.addScore();
            soundManager.instance.playPerfectDeath();
            StartCoroutine(cgDeath(1));
        }

        else
        {
            
            combatCont.perfectCounter = 0;
            Shooting.instance.restartValues();
            StartCoroutine(cgDeath(2));
        }
        }
        //kill enemy after a short period of time

        }

        

    }

    [Header("FOR ENEMY WAVE EVENTS ONLY")]
    public trig_enemyWave waveEvent;

    IEnumerator cgDeath(int enemyType )
    {

        // Uses the agent and the Animator cached in Awake; both exist only for a non-static enemy
        // that has those components.
        nm.enabled = false;
        enemyAnim.SetTrigger("d");

        // Case 1 applies the perfect material set and case 2 the normal one, and each also
        // destroys the child cached as gObject.
        switch(enemyType)
        {
            case(0):
            eSMR.material = perfectDeathMaterialStatic;
            break;
            case(1):
            eSMR.materials = perfectDeathMaterial;
            Destroy(gObject);
            break;

            case(2):
            eSMR.materials = deathMaterial;
            Destroy(gObject);
            break;

            default:
            break;

        }

        if(waveEvent != null)
        waveEvent.onEnemyDefeated();

        // The AI flag is set before the timeToDestroy wait, so the enemy counts as dead while its
        // body is still in the scene.
        gAI.isDead = true;

        yield return new WaitForSeconds(timeToDestroy);
        Destroy(gameObject);
    }

    [Header("ONLY USE FOR QUOTA RELATED MISSIONS")]
    public int quotaAmt = 1;
    public bool quotaTied;
    
    public bool spawnsObj;
    public GameObject spawnedObj;

    public EventStarter evsOnKill;
    
    

    public void DMGEnemy(int col) 
    {
        if(!isStatic){
        // Each call removes one point, and at health 1 the hit kills as a non-perfect kill. For
        // example, with startingHealth 3 the hits leave 2, then 1, and the third hit kills. Static
        // enemies take no damage here.
        if(health == 1)
        {
            KillEnemy(false);
        }else if(health != 1){
            health -= 1;

            // The tint and the invulnerability window restart only when the enemy is not already
            // invulnerable, yet health still drops during the window.
            if(!invuln)
            {
                invulnTimeA = 0f;
                eSMR.materials[0].color = hurtColors[eID];
                eSMR.materials[1].color = hurtColors[eID];
                eSMR.materials[2].color = hurtColors[eID];
                eSMR.materials[3].color = hurtColors[eID];
                invuln = true;
            }
            Debug.Log("HIT, WRONG COLOR");
        }}
    }

    /// <summary>
    /// Refills health to startingHealth and leaves the tint and the invulnerability state as they
    /// are.
    /// </summary>
    public void restoreH()
    {
        health = startingHealth;
    }
}
