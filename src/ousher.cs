using UnityEngine;

/// <summary>
/// Pushes any body inside its trigger along its own rotated up axis, at about 15 velocity units per
/// second.
/// </summary>
public class ousher : MonoBehaviour {

	void OnTriggerStay2D(Collider2D coll){
		coll.gameObject.GetComponent<Rigidbody2D>().velocity += (Vector2)(transform.rotation * new Vector2(0, 15f*Time.deltaTime));
	}
}
