using UnityEngine;

public class particeSelfDestroy : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// This schedules removal of the object 0.75 s after the call.
		Destroy(gameObject,0.75f);
	}
}
