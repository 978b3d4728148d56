using UnityEngine;

public class CountDownMultiplier : MonoBehaviour {
    public float BaseDMG;
    public float DMG;
	// Use this for initialization
	void Start () {
        DMG = BaseDMG;
	}
	
	// Update is called once per frame
	void Update () {
		// DMG raised by other code decays by 1 per second toward BaseDMG; 5 over the base takes 5
		// s, and the last step can dip slightly below.
		if(DMG > BaseDMG)
        {
            DMG = DMG - Time.deltaTime;
        }
	}
}
