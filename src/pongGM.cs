/*
 * Keeps pong scores as static counters and checks every frame whether either side has reached
 * maxScore.
 */
using UnityEngine;
using UnityEngine.UI;


public class pongGM : MonoBehaviour {

	[Header("Scores")]
	public static int scoreA = 0;
	public static int scoreB = 0;
	public Text[] Score;

	[Header("Ball Stats")]
	public Transform ballLocation;
	public GameObject ball;

	[Header("Power Bar Stats")]
	public static float powerA;
	public static float powerB;

	[Header("Round Specifics")]
	public static bool inDeuce = false;
	public float delayNextRound;
	public int maxScore;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Side A is checked first, so if both sides have reached maxScore, only A's win method
		// runs.
		if (scoreA >= maxScore){
			julesWin ();
		}else if (scoreB >= maxScore) {
			suzeWin ();
		}
	}
	void FixedUpdate(){

	}

	void startRound (){
	}

	void addPlayerA (){
		// Each point raises the score and then starts a round.
		scoreA++;
		startRound ();
	}

	void addPlayerB (){
		scoreB++;
		startRound ();
	}

	void julesWin (){
	}

	void suzeWin (){
	}

	void SetString (){
		
	}

}
