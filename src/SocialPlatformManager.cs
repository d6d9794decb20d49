using UnityEngine;

/// <summary>
/// There is one public hook per achievement, numbered 1 to 9, for UI events.
/// </summary>
public class SocialPlatformManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //Achivement1
    public void ReportAchievement1()
    {

    }

    //Achivenement2
    public void ReportAchievement2()
    {

    }

    //Achivenement3
    public void ReportAchievement3()
    {

    }

    //Achivenement4
    public void ReportAchievement4()
    {

    }

    //Achivenement5
    public void ReportAchievement5()
    {

    }

    //Achivenement6
    public void ReportAchievement6()
    {

    }

    //Achivenement7
    public void ReportAchievement7()
    {

    }

    //Achivenement8
    public void ReportAchievement8()
    {

    }

    //Achivenement9
    public void ReportAchievement9()
    {

    }
}
