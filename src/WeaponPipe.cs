using UnityEngine;

/// <summary>
/// Weapon settings with an editor preview of its attack radius.
/// </summary>
public class WeaponPipe : MonoBehaviour {

	public float TimeBTWAttack;
	float tbtwa_actual;
	public float AttackRANGE;
	public LayerMask enemiesMask;
	public Transform AttackPosition;

	public Transform weaponmodel;
	Animator weaponAnims;

	public int DAMAGE;

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDrawGizmosSelected (){
		// Draws only while selected in the editor; AttackPosition must be set.
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (AttackPosition.position, AttackRANGE);
	}


}
