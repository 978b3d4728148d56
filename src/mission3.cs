using UnityEngine;

public class mission3 : MonoBehaviour {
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
		// Clicks are counted until they equal EndInt, then EndSM3 runs on every frame that the
		// count stays there.
		if (Input.GetButtonDown("LMB")){
            MainInt++;
        }
        if (MainInt == EndInt){
            bc.EndSM3();
        }
    }
}
