/*
 * Makes a UI element pulse by changing its scale a little on every fixed step.
 */
using UnityEngine;

public class pulseButtonScript : MonoBehaviour {
	RectTransform go;
	private int c=-30;
	void Start () {
		go = this.GetComponent<RectTransform>();
		c = -30;
	}
	// Update is called once per frame
	void FixedUpdate () {
		if (c > 0) {
			// Both branches give 1 + |c|/100, so the scale goes from 1.30 down to 1.00 at c = 0
			// and back to 1.30 at c = 30. Then c restarts at -30, making one pulse every 61 fixed
			// steps.
			go.localScale = new Vector3 (1 + (float)c / 100, 1 + (float)c / 100, 1 + (float)c / 100);
		} else {
			go.localScale = new Vector3 (1 - (float)c / 100, 1 - (float)c / 100, 1 - (float)c / 100); }
		c++;
		if (c > 30) {
			c=-30;
		}
	}
}
