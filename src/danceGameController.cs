/*
 * Spawns key objects on a countdown and keeps a score shown in a UI text. The timer starts at
 * StartSpawn. Each time it reaches zero, a key appears at keySpawn and the timer restarts at a
 * random value between normSpawnMin and normSpawnMax.
 */
using UnityEngine;
using UnityEngine.UI;

public class danceGameController : MonoBehaviour {

	[Header("Scoring")]
	public float points;
	public float addPoints;
	public Text scoreText;
	public Transform textObject;
	Animator textAnimator;
	Quaternion keyRot = Quaternion.identity;

	[Header("Spawning Properties")]

	public float StartSpawn;
	public float normSpawnMax;
	public float normSpawnMin;
	public float nextWaveSpawnA;
	public int numberOfSpawns;

	[Header("Key Properties")]
	public GameObject keyObject;
	public Transform keySpawn;


	// Use this for initialization
	void Start () {
		nextWaveSpawnA = StartSpawn;
		textAnimator = textObject.GetComponent <Animator> ();
	}

	// Update is called once per frame
	void Update () {

		scoreText.text = points.ToString ();

		if (nextWaveSpawnA >= 0f) {
			nextWaveSpawnA -= Time.deltaTime;
		}

		if (nextWaveSpawnA <= 0) {
			SpawnKey ();
		}

	}


	public void AddPoints (float multiplier){
		// For example, addPoints 10 with multiplier 1.5 adds 15 points.
		points += addPoints * multiplier;
		textAnimator.SetTrigger ("Add");
	}

	public void SubtractPoints (){

	}


	void SpawnKey (){
		Instantiate (keyObject, keySpawn.position, keyRot);
		nextWaveSpawnA = Random.Range (normSpawnMin, normSpawnMax);
	}




}
