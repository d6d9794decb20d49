using UnityEngine;

public class DinoShowCaseRotater : MonoBehaviour {

	public float rotateSpeed;

	// Update is called once per frame
	void Update ()
    {
        // Rotates a fixed amount each frame, so the spin rate depends on the frame rate.
        transform.Rotate (Vector2.down * rotateSpeed);
	}
}
