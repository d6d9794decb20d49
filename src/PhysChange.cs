/*
 * Copies this trigger's bounciness and tension onto the physics material of any circle collider
 * that enters it.
 */
using UnityEngine;

public class PhysChange : MonoBehaviour {
	public	float bounciness;
	public float tension;
	void OnTriggerEnter2D(Collider2D coll){
		CircleCollider2D egg=coll.transform.GetComponent<CircleCollider2D>();
		if(egg){
			// sharedMaterial is the asset itself, so every other collider using that material
			// changes too.
			egg.sharedMaterial.bounciness=bounciness;
			egg.sharedMaterial.friction=tension;
			// Turning the collider off and on makes the physics engine pick up the edited material
			// values.
			egg.enabled=false;
			egg.enabled=true;
			Debug.Log("SET: "+bounciness);
		}
	}
}
