/*
 * Tracks integer player health, shows it in a UI Text and runs the death sequence. PDMG is the
 * damage entry point: it ignores hits during an invincibility window that each accepted hit
 * starts, and in mission mode it adds clock time instead of lowering health. Update sees health at
 * or below zero and starts playerDeath, guarded by DEAD. playerDeath freezes the player, swaps
 * materials and fades the music, then after iTime frees the cursor and shows deathUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerH : MonoBehaviour
{
    [Header("PLAYER HEALTH SCRIPT")]
    public float iTime;
    public static PlayerH instance;
    PlayerS pS;
    Shooting s;

    public int health;
    public int maxHealth;
    [Header("HEALTH")]
   bool OVERTHEHAY;

    [Header("HEALTH")]
    bool P_INVINCIBLE;
    public bool MISSION;
    public bool notFirstLevel;
    public bool DEAD;
    public Text hpInt;
    public Animator hurtAnim;
    public Animator healthHurt;

    public Transform uiCont;
     public Material [] deathMat;
   SkinnedMeshRenderer sMesh;

    Color startCol;
    public Color hurtCol;



    string lvl;

    public GameObject deathUI;
    void Start()
    {
         lvl = SceneManager.GetActiveScene().name;       
        pS = GetComponent<PlayerS>();
        sMesh = pS.mesh.GetComponent<SkinnedMeshRenderer>();
        instance = this;
        health = maxHealth;
        DEAD = health <= 0;
        OVERTHEHAY = health > maxHealth;
        s = GetComponent<Shooting>();
    }


    // Update is called once per frame
    void Update()
    {

// In mission mode Update returns early, so neither the health text nor the death check runs while
// MISSION is set.
if(MISSION == true)
{
return;
}
        if (OVERTHEHAY == true)
        {
            health = maxHealth;
        }

        hpInt.text = "" + health;

        // playerDeath sets DEAD before its first yield, so the coroutine starts once even though
        // Update keeps seeing health <= 0.
        if (health <= 0 && DEAD == false)
            StartCoroutine(playerDeath());
    }

    public IEnumerator playerDeath()

    {
        soundManager.instance.playPerfectDeath();
        DEAD = true;
        PlayerS.instance.Open();

        metaCont.META.cannotPause = true;
        sMesh.materials = deathMat;
        pS.pAnim.SetTrigger("d");
        pS.disableRB();
        pS.enabled = false;
        musicManager.instance.startFout();

        // iTime serves both as the delay before the death screen and as the length of the
        // invincibility window.
        yield return new WaitForSeconds(iTime);

        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        deathUI.SetActive(true);
    }
    public void PDMG(int DMG)
    {

        if (P_INVINCIBLE)
            return;

        if (MISSION == true)
        {
            ow_clock.instance.addTime(0, 30);
            StartCoroutine(invincible());
        }

        else if (health != 0)
        {
            // A hit lands whenever health is not exactly 0, so negative health keeps dropping.
            // Each hit also returns one unit of ammo: health 3 and DMG 1 leave 2, and ammoAMT
            // rises by 1.
            health -= DMG;
            hurtAnim.SetTrigger("a");
            healthHurt.SetTrigger("a");
            StartCoroutine(invincible());
            s.ammoAMT++;
        }
    }

    /// <summary>
    /// PDMG returns early while P_INVINCIBLE is true, so hits within iTime seconds of an accepted
    /// hit are ignored.
    /// </summary>
    IEnumerator invincible()
    {
        P_INVINCIBLE = true;
        yield return new WaitForSeconds(iTime);
        P_INVINCIBLE = false;
        print("INVINCIBILITY = FALSE");
    }
}
