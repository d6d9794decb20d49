using UnityEngine;

/// <summary>
/// Flipper bumper. While PinballGame sets bouncyNow, any collision contact sets the other body's
/// upward speed.
/// </summary>
public class armBouncer : MonoBehaviour {

	public bool bouncyNow=false;
	
	void OnCollisionEnter2D(Collision2D coll){
		doBounce(coll.collider);
	}

	void OnCollisionStay2D(Collision2D coll){
		doBounce(coll.collider);
	}

	void OnCollisionExit2D(Collision2D coll){
		doBounce(coll.collider);
	}

	void doBounce(Collider2D coll){
		Debug.Log(name+" "+bouncyNow);
		if(bouncyNow){
			Vector3 v = coll.gameObject.GetComponent<Rigidbody2D>().velocity;
			// Horizontal speed is kept. The vertical speed is set to 17 times the distance from
			// the flipper's pivot to the ball, so hits farther out fly faster: a distance of 0.5
			// gives a speed of 8.5.
			v.y = 17f*(transform.position - coll.gameObject.transform.position).magnitude;
			coll.gameObject.GetComponent<Rigidbody2D>().velocity = v;
		}
	}
}
