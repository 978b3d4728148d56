using UnityEngine;

/// <summary>
/// Raises the weapon model while the player stands in an action area.
/// </summary>
public class CombatFPS : MonoBehaviour {

	public float AttackSpeed;
	public float TimeBtwAttack;
	float I_timeattack;

	public float attackRange;
	public LayerMask attackable;

	public Transform WeaponModel;
	Animator wepAnim;


	// Use this for initialization
	void Start () {
		wepAnim = WeaponModel.GetComponent <Animator> ();
	}
	
	// Update is called once per frame
	void Update () {

		// Follows the static flag each frame.
		wepAnim.SetBool("SetUp", CH2Controller.actionArea == true);
		
	}
}
