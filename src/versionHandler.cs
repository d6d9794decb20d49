/*
 * Shows the app's build version string in versionDisplay at start, replacing any value set in the
 * inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class versionHandler : MonoBehaviour {

    public Text versionDisplay;
    public string version;
	// Use this for initialization
	void Start () {
        version = Application.version;
        versionDisplay.text = version;
	}
	
}
