using UnityEngine;

public class SingleMusicTask : MonoBehaviour {

	// Use this for initialization
	void Start () {

		    // The sound setting is read from PlayerPrefs, so the source stops when sound was
		    // switched off in an earlier session.
		    if (!soundScript.soundOnBool)
				GetComponent<AudioSource>().Stop();
	}
}
