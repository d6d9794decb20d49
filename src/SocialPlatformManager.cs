/*
 * Signs the local user in to the platform's social service at start and reports achievements to
 * it. Each argument-free ReportAchievementN method passes a fixed ID to ReportAchievement, so it
 * can be hooked to a button or event. Results are only logged.
 */
using UnityEngine;

public class SocialPlatformManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Social.localUser.Authenticate((bool success) => { Debug.Log("Authenticated: " + success); });
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //Achivement1
    public void ReportAchievement1()
    {
        ReportAchievement("achievement1");
    }

    //Achivenement2
    public void ReportAchievement2()
    {
        ReportAchievement("achievement2");
    }

    //Achivenement3
    public void ReportAchievement3()
    {
        ReportAchievement("achievement3");
    }

    //Achivenement4
    public void ReportAchievement4()
    {
        ReportAchievement("achievement4");
    }

    //Achivenement5
    public void ReportAchievement5()
    {
        ReportAchievement("achievement5");
    }

    //Achivenement6
    public void ReportAchievement6()
    {
        ReportAchievement("achievement6");
    }

    //Achivenement7
    public void ReportAchievement7()
    {
        ReportAchievement("achievement7");
    }

    //Achivenement8
    public void ReportAchievement8()
    {
        ReportAchievement("achievement8");
    }

    //Achivenement9
    public void ReportAchievement9()
    {
        ReportAchievement("achievement9");
    }

    void ReportAchievement(string achievementID)
    {
        // 100.0 marks the achievement as fully complete. The callback captures achievementID, so
        // the log names which report succeeded or failed.
        Social.ReportProgress(achievementID, 100.0, (bool success) => { Debug.Log("Achievement " + achievementID + ": " + success); });
    }
}
