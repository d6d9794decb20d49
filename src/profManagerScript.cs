using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic; 

public class profManagerScript : MonoBehaviour {
	public GameObject profGO;
    public InGameUILanguage _InGameLanguage;

    public Text profText;
	bool profActive = false;
	List<Text> nextProfText;

	void Awake()
	{
		nextProfText = new List<Text> ();
		hideProf ();
	}

	/// <summary>
	/// This shows the oldest queued entry's text on the panel and drops the entry. FixedUpdate
	/// calls it only while no panel is active.
	/// </summary>
	void setNextProfText()
	{
		profText.text = nextProfText[0].text;
		nextProfText.RemoveAt (0);

		profGO.SetActive (true);
		profActive = true;
        soundScript.playSound (soundScript.soundTypes.alert);
	}

	public void newAlertView(int t,int tap= -1){
        Debug.Log("newAlertView tap " + tap);
		if (tap != -1) {

		}
	}



	/// <summary>
	/// At most one entry is shown at a time. The next one waits until hideProf clears profActive.
	/// </summary>
	void FixedUpdate () {
		if (!profActive) {
			if (nextProfText.Count > 0) {
				setNextProfText ();
			}
		}
	}

	public void hideProf()
	{
		profGO.SetActive (false);
		profActive = false;
	}
}
