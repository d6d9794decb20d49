/*
 * Runs the end-of-minigame screen for whichever of the three minigame scripts are assigned,
 * null-checking each one. Restart sets the score to zero and the shots back to 3, Home returns to
 * the "loading" scene, and a finished rewarded video doubles the score kept in PlayerPrefs under
 * "minigamescore".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class EndGame : MonoBehaviour, IRewardedVideoAdListener {

    public scoreSripct ss;
    public FieldDetect fd;
    public CupMatcher cm;

    public Text scoreDisplay;

    void Start() {
        // Registers this component so that Appodeal calls the onRewardedVideo methods below.
        Appodeal.setRewardedVideoCallbacks(this);
        PlayerPrefs.SetInt("minigamescore", 0);
        if (ss)
            ss.Shots = 3;
        if (fd)
            fd.Shots = 3;
    }

    public void Restart() {
        PlayerPrefs.SetInt("minigamescore", 0);
        if (ss)
            ss.Score = 0;
        if (ss)
            ss.Shots = 3;
        if (fd)
            fd.Score = 0;
        if (fd)
            fd.Shots = 3;
        if (cm) {
            cm.SetRandomCupEgg();
            cm.speed = 1f;
            cm.mixes = 0;
        }
    }

    public void Home()
    {
        SceneManager.LoadScene("loading");
    }

    public void DoubleForVideo() {
        Appodeal.show(128, "rewarded_video");
    }

    public void onRewardedVideoLoaded() {
        print("Rewarded Video loaded");
    }

    public void onRewardedVideoFailedToLoad() {
        print("Rewarded Video failed");
    }

    public void onRewardedVideoShown() {
        print("Rewarded Video opened");
    }

    public void onRewardedVideoClosed() {
        print("Rewarded Video closed");
    }

    public void onRewardedVideoFinished(int amount, string name)
    {
        Debug.Log("Rewarded Video Reward: " + amount + " " + name);
        // Doubles the saved score, not the one on screen: a saved 15 becomes 30 in PlayerPrefs, in
        // both score scripts and on scoreDisplay; amount and name are only logged.
        int cScore = PlayerPrefs.GetInt("minigamescore", 0);
        PlayerPrefs.SetInt("minigamescore", cScore*2);
        if (ss)
            ss.Score = 2*cScore;
        if (fd)
            fd.Score = 2 * cScore;
        scoreDisplay.text = "" + 2*cScore;
    }
}
