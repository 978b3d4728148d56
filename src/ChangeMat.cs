/*
 * Each LMB press steps the renderer's shared material through materials and fires the Change
 * trigger. Once the index passes the last material, it sets the End bool instead. End destroys
 * this object and spawns a copy of object1.
 */
using UnityEngine;

public class ChangeMat : MonoBehaviour {
    public Material[] materials;
    public GameObject object1;
    Animator Anim;
    Renderer rend;
    public int matint;
    public int endint;
    public float Rate;
    // Use this for initialization
    void Awake () {
        // endint equals the count, so matint runs from 0 to Length - 1 while SelectMat is still
        // called.
        endint = materials.Length;
        rend = GetComponent<Renderer>();
        Anim = GetComponent<Animator>();
        SelectMat();
	}
    private void Update()
    {
        if (Input.GetButtonDown("LMB"))
        {
            matint++;
            Anim.SetTrigger("Change");
        }
        // Past the last material only the end animation is left to play.
        if (matint >= endint)
        {
            Anim.SetBool("End", true);
            return;
        }
        SelectMat();
    }
    public void End()
    {
        // Destroy is deferred to the end of the frame, so the Instantiate after it still runs.
        Destroy(this.gameObject);
        Instantiate(object1);
    }
    public void SelectMat()
    {
        rend.sharedMaterial = materials[matint];
    }
}
