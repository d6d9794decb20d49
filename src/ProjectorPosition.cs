using UnityEngine;

public class ProjectorPosition : MonoBehaviour {
	Vector3 directionVector;
	public	Vector3 origRotation;
	public bool pos;
	// Use this for initialization
	void Start () {
		// This is the offset from the parent to this object, taken once in Start.
		directionVector = -(transform.parent.position - transform.position);
	}

	// Update is called once per frame
	void Update () {
		// The rotation is pinned to origRotation every step, whatever the parent's rotation.
		transform.rotation = Quaternion.Euler (origRotation);
		if (pos) {
			transform.position = transform.parent.position + directionVector;
		}
	}
}
