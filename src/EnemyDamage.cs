/*
 * Sits on an enemy's tagged body-part collider. GetEnemyName stores the owning enemy's name.
 * Damage then finds that enemy type's damage for the part and sends it up the hierarchy as
 * "Part#value".
 */
using UnityEngine;

public class EnemyDamage : MonoBehaviour {

	public string enemyName = string.Empty;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void GetEnemyName (string name) {
		enemyName = name;
	}

	void CloseCollider () {
		gameObject.GetComponent<Collider> ().enabled = false;
	}

	void Damage () {
		// These are case-sensitive substring checks, taken in order, and the first match wins. A
		// name that matches none sends nothing.
		if (enemyName.Contains ("assasinPar")) {
			DamageValue (10, 10, 10, 10);
		} else if (enemyName.Contains ("City_guardPar")) {
			DamageValue (20, 10, 10, 10);
		} else if (enemyName.Contains ("KnightPar")) {
			// Damage for head, hand, body and leg. A knight's head part sends "Head#50".
			DamageValue (50, 15, 10, 8);
		} else if (enemyName.Contains ("WarriorPar")) {
			DamageValue (30, 10, 8, 8);
		} else if (enemyName.Contains ("WizardPar")) {
			DamageValue (20, 8, 7, 5);
		} else if (enemyName.Contains ("wizard_malePar")) {
			DamageValue (20, 8, 7, 5);
		} else if (enemyName.Contains ("ArcherPar")) {
			DamageValue (15, 15, 15, 15);
		}
	}

	/// <summary>
	/// Only the collider's tag picks the value. A collider with none of the four tags sends
	/// nothing.
	/// </summary>
	private void DamageValue (int head, int hand, int body, int leg) {
		if (gameObject.tag == "Head") {
            SendMessageUpwards("GetDamage", "Head#" + head);
        } else if (gameObject.tag == "Hand") {
            SendMessageUpwards("GetDamage", "Hand#" + hand);
        } else if (gameObject.tag == "Body") {
            SendMessageUpwards("GetDamage", "Body#" + body);
        } else if (gameObject.tag == "Leg") {
            SendMessageUpwards("GetDamage", "Leg#" + leg);
        }
	}
}
