/*
 * Tints the sprite grey while a trigger overlaps it and turns it white again when the trigger
 * leaves.
 */
using UnityEngine;

public class TouchDetector : MonoBehaviour {

	private SpriteRenderer sr;

	void Start () {
		sr = GetComponent<SpriteRenderer>();
	}


	void OnTriggerEnter2D(Collider2D coll){
		sr.color = new Color(0.7f,0.7f,0.7f,1);
	}

	void OnTriggerExit2D(Collider2D coll){
		sr.color = Color.white;
	}


}
