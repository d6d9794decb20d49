/*
 * Holds the minigame score and remaining shots and shows both in UI text with a bounce animation.
 * Setting Score also saves it under "minigamescore". Every fifth Shots assignment calls
 * Appodeal.show(1) and resets the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreSripct : MonoBehaviour {
    public Animator textAnimation;
    public Text scoretext;
    public int score;
    int counted;
    public int Score
    {
        get
        {
            return score;
        }
        set
        {
            textAnimation.SetTrigger("bounce");
            score = value;
            // Shown with a plus sign, for example 30 becomes "+30".
            scoretext.text = "+"+score;
            PlayerPrefs.SetInt("minigamescore", score);
        }
    }
    public Text shotsText;
    public int shots = 3;
    public int Shots
    {
        get
        {
            return shots;
        }
        set
        {
            shotsText.gameObject.GetComponent<Animator>().SetTrigger("bounce");
            shots = value;
            shotsText.text = shots+"/3";
            // Counts every assignment, whether shots goes up or down.
            counted += 1;

            if (counted == 5) {
                counted = 0;
                AppodealAds.Unity.Api.Appodeal.show(1);
                Debug.Log("adstart");
            }
        }
    }
}
