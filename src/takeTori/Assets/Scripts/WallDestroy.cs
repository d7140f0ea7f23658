/*
 * Trigger wall that destroys passed stages and hidden enemies and asks the sibling Generator
 * object to spawn replacements.
 */
using UnityEngine;

public class WallDestroy : MonoBehaviour
{
		void OnTriggerEnter (Collider collider)
		{
				if (collider.gameObject.transform.parent.tag.Equals ("stage")) {
						// Retagging before the end-of-frame Destroy keeps other colliders of the
						// same stage from asking for a second new stage.
						collider.gameObject.transform.parent.tag = "destroyStage";
						Destroy (collider.gameObject.transform.parent.gameObject);
						this.gameObject.transform.parent.FindChild ("Generator").SendMessage ("StageGenerate");
				}
			
				if (collider.gameObject.transform.parent.tag.Equals ("hideEnemy")) {
						Destroy (collider.gameObject.transform.parent.gameObject);
						this.gameObject.transform.parent.FindChild ("Generator").SendMessage ("EnemyGenerate");
				}
		}
}
