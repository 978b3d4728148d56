using UnityEngine;

public class mission1 : MonoBehaviour {
    BaseCont bc;
    public Transform BCHolder;
    public int EndInt;
    int MainInt;
	// Use this for initialization
	void Start () {
        bc = BCHolder.GetComponent<BaseCont>();
        MainInt = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Each click counts. When the count equals EndInt, EndSM1 runs on every frame that it
		// stays equal.
		if (Input.GetButtonDown("LMB")){
            MainInt++;
        }
        if (MainInt == EndInt){
            bc.EndSM1();
        }
    }
    /// <summary>
    /// Any trigger contact sets the end flag directly, whatever the mission state.
    /// </summary>
    void OnTriggerEnter(){
        bc.endBool = true;
    }
}
