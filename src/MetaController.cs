/*
 * Holds the shared menu state. It swaps which of two menu GameObjects is active, and each frame it
 * copies the public ANIM1 and ANIM2 flags, which the menu scripts set, onto the BLACK object's
 * Animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class MetaController : MonoBehaviour
{
    //1 = Chap Select, 0 = Main Menu
    int MenuBase;
    public bool ANIM1;
    public bool ANIM2;
    Animator ANIM;
    public Transform BLACK;
    public GameObject[] MenuBasic;
    void Awake()
    {
        // The game starts on the main menu. MenuBasic needs at least two entries.
        MenuBasic[1].SetActive(false);
        MenuBasic[0].SetActive(true);
        ANIM = BLACK.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        ANIM.SetBool("Animator", ANIM1);
        ANIM.SetBool("Anim2", ANIM2);
    }

    public void ChangeToChapSele()
    {
        MenuBasic[0].SetActive(false);
        MenuBasic[1].SetActive(true);
        MenuBase = 1;
    }

    public void ChangeToMainMenu()
    {
        MenuBasic[1].SetActive(false);
        MenuBasic[0].SetActive(true);
        MenuBase = 0;
    }
}
