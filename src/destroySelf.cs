using UnityEngine;

public class destroySelf : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // The first call schedules destruction 0.5 s later. Calls on later frames repeat the
        // request until the object is gone.
        Destroy(gameObject, 0.5f);
    }
}
