/*
 * Hides this object for good once SetNotified has stored 1 under playerprefname; the flag lives in
 * PlayerPrefs, so it survives restarts.
 */
using UnityEngine;

public class NewManager : MonoBehaviour
{
	public string playerprefname;

	// Use this for initialization
	void Start()
	{
		if (PlayerPrefs.GetInt (playerprefname, 0) == 1) {
			gameObject.SetActive (false);
		}
	}

	public void SetNotified()
	{
		PlayerPrefs.SetInt (playerprefname, 1);
		gameObject.SetActive (false);
	}
}
