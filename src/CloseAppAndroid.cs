/*
 * Awake shows the close button and hides the other button; closeapp quits through
 * Application.Quit.
 */
using UnityEngine;

public class CloseAppAndroid : MonoBehaviour {

	public GameObject GCbutton;
    public GameObject CloseButton;

	void Awake () {
		CloseButton.gameObject.SetActive(true);
		GCbutton.gameObject.SetActive(false);
	}
	
    public void closeapp(){
    	Application.Quit ();
    }

	void Update () {
		
	}
}
