/*
 * Switches which chapter object is active: starting a side mission hides the hub and shows that
 * mission's object, and ending the first mission reverses the swap. The progress flags and mission
 * markers are not read in this class.
 */
using UnityEngine;

public class CH1_OpenWorld : MonoBehaviour {

	public bool didSM1_jumpAbility;
	public bool didSM2;
	public bool didSM3;
	public bool gotCollectibleA;

	public Transform CH1Hub;
	public Transform CH1SM1;
	public Transform CH1SM2;
	public Transform CH1SM3;

	public Transform[] missionMarkers;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void StartSM1 (){
		CH1Hub.gameObject.SetActive (false);
		CH1SM1.gameObject.SetActive (true);
	}

	void EndSM1 (){
		CH1Hub.gameObject.SetActive (true);
		CH1SM1.gameObject.SetActive (false);
	}

	void StartSM2 (){
		CH1Hub.gameObject.SetActive (false);
		CH1SM2.gameObject.SetActive (true);


	}

	void EndSM2 (){



	}

	void StartSM3 (){

	}

	void EndSM3 (){

	}

}
