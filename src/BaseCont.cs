/*
 * Switches play between a main state object and three side-mission objects, and records which side
 * missions are finished. While a side mission is unfinished, Update starts mission one on LMB, two
 * on RMB and three on D. Each Start method hides MainState and shows the matching SideM entry.
 * Each End method reverses that and sets the finished flag. mission1, mission2 and mission3 call
 * the End methods, MainCont reads sm1fin, and TriggerEnd reads endBool.
 */
using UnityEngine;

public class BaseCont : MonoBehaviour {
    public GameObject MainState;
    public GameObject[] SideM;
    public bool sm1fin;
    public bool sm2fin;
    public bool sm3fin;
    public bool endBool;
    public Transform ui;
    Animator uiA;

	// Use this for initialization
	void Start () {
        uiA = ui.GetComponent<Animator>();
        sm1fin = false;
        sm2fin = false;
        sm3fin = false;
        endBool = false;
	}
	
	// Update is called once per frame
	void Update () {
        
        if(sm1fin == false && Input.GetButtonDown("LMB")){
            StartSM1();
        }
        if(sm2fin == false && Input.GetButtonDown("RMB")){
            StartSM2();
        }
        if(sm3fin == false && Input.GetButtonDown("D")){
            StartSM3();
        }
        // LMB sets endBool only after all three flags are set. Before that, it starts side mission
        // one instead. No method here clears endBool again.
        if (sm1fin == true && sm2fin == true && sm3fin == true && Input.GetButtonDown("LMB")){
            endBool = true;
        }
        // This is pushed every frame, so the UI animator's end flag follows endBool whichever
        // script sets it.
        uiA.SetBool("end",endBool);
    }
    /// <summary>
    /// SideM needs at least three entries: index 0, 1 and 2 belong to side missions one, two and
    /// three.
    /// </summary>
    public void StartSM1(){
        MainState.SetActive(false);
        SideM[0].SetActive(true);
    }
    public void EndSM1(){
        MainState.SetActive(true);
        SideM[0].SetActive(false);
        sm1fin = true;
    }
    public void StartSM2(){
        MainState.SetActive(false);
        SideM[1].SetActive(true);
    }
    public void EndSM2(){
        MainState.SetActive(true);
        SideM[1].SetActive(false);
        sm2fin = true;
    }
    public void StartSM3(){
        MainState.SetActive(false);
        SideM[2].SetActive(true);
    }
    public void EndSM3(){
        MainState.SetActive(true);
        SideM[2].SetActive(false);
        sm3fin = true;
    }
}
