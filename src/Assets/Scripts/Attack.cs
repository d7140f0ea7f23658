/*
 * Sends HitEnemy to enemy-tagged parents of trigger colliders; FinishAttack deactivates this
 * object.
 */
using UnityEngine;

public class Attack  : MonoBehaviour {

	void OnTriggerEnter(Collider collider) {
		if (collider.transform.parent.tag.Equals("enemy")) {
			collider.transform.parent.SendMessage("HitEnemy", collider.transform.parent.gameObject);
		}
	}

	void FinishAttack() {
		gameObject.active = false;
	}

}
