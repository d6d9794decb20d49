using UnityEngine;

public class ReviewManagement : MonoBehaviour {
    public UniRate ur;

	public string iosSupportMail=string.Empty;
	public string androidSupportMail=string.Empty;


	public GameObject reviewPanelObj;
	public GameObject thankyoutext;

	void Awake() {
		if (PlayerPrefs.GetInt ("user_reviewed") == 1) {
			reviewPanelObj.SetActive (false);
			Debug.Log ("already rated");
			return;
		}

		Debug.Log("STARTS: "+PlayerPrefs.GetInt ("starts_count"));
        if (PlayerPrefs.GetInt("starts_count",0) == 1 || PlayerPrefs.GetInt("starts_count", 0) == 5)
        {
            reviewPanelObj.SetActive (true);
		} else {
			reviewPanelObj.SetActive (false);
		}

		PlayerPrefs.SetInt ("starts_count",1+PlayerPrefs.GetInt ("starts_count"));
	}

	public void ReviewDialog() {
		reviewPanelObj.SetActive (false);
		ur.OpenRatePage ();
	}

	public void ReviewWriteEmail() {
		reviewPanelObj.SetActive (false);
		SendMail();
	}

	void SendMail() {
		string subject=string.Empty;
#if UNITY_IOS
		subject = iosSupportMail;
#elif UNITY_ANDROID
		subject = androidSupportMail;
#else
		//leave empty!
#endif
		Application.OpenURL ("mailto:"+subject+"?subject=SupportRequest");
	}

	public void CloseReviewPanel() {
		reviewPanelObj.SetActive (false);
	}

	public void Rated(int starcount) {
		PlayerPrefs.SetInt ("user_reviewed", 1);
		if(starcount>4) {
			Debug.Log("open review dialog");
			ReviewDialog ();
		} else {
			Debug.Log("open thankyou");
			thankyoutext.SetActive (true);
		}
	}

}
