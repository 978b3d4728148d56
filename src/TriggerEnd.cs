using UnityEngine;

public class TriggerEnd : MonoBehaviour {
    public Transform[] ui;
    Animator uiA;
    BaseCont bc;
	// Use this for initialization
	void Start () {
        // The order matters: ui[0] must hold the Animator and ui[1] the BaseCont.
        uiA = ui[0].GetComponent<Animator>();
        bc = ui[1].GetComponent<BaseCont>();
	}
	
	// Update is called once per frame
	void Update () {
        uiA.SetBool("end",bc.endBool);
	}
    /// <summary>
    /// Entering this trigger ends the game through the shared flag.
    /// </summary>
    void OnTriggerEnter(){
        bc.endBool = true;
    }
}
