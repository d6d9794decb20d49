/*
 * Drives rewarded-video ads and the banner through Appodeal, and keeps a diamond count in
 * PlayerPrefs. Start initializes the SDK with this object as the rewarded-video listener, applies
 * the "noAds" pref, then loads diamonds. Each button handler sets one flag (booster, daily or
 * diamondReward) before showing a video, and onRewardedVideoFinished pays out whichever flags are
 * set. FixedUpdate keeps the spin label and the daily bonus button in step with canSpin and ad
 * availability. In the editor, the spin and daily handlers call gameScript directly, and ShowAd
 * only plays the diamond animation.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.UI;

public class AppodealScript : MonoBehaviour, IRewardedVideoAdListener
{
    public gameScript gs;

    public Text spinButtonText;
    public Button dailyBigBonusAdButton;

    public StatManager _StatManager;
    public InGameUILanguage _InGameLanguage;

    [Header("Diamond System")]
    public int diamonds;
    public Text inGamePanelDiamondText;
    public GameObject animatedDiamond;
    public Animation diamonGiveAnim;
    bool diamondReward;

    /// <summary>
    /// Counts finished booster videos; FixedUpdate only checks whether it is zero, to pick label 1
    /// or label 3.
    /// </summary>
    int watchedVideoCount;

    /// <summary>
    /// Set true only by a finished booster video and consumed by the next spinButtonClick.
    /// </summary>
    public bool canSpin;
    bool booster;
    bool daily;

    void Start()
    {
        string appKey = dataholder.AndroidAppKey;

        canSpin = false;
        watchedVideoCount = 0;

        Appodeal.disableLocationPermissionCheck();
        Appodeal.setRewardedVideoCallbacks(this);
        Appodeal.initialize(appKey, Appodeal.REWARDED_VIDEO | Appodeal.BANNER);

        // The "noAds" pref is set to 1 by buyNoAds and StarterNoAds; it chooses between hide and
        // show, both called with the same argument.
        if (PlayerPrefs.GetInt("noAds", 0) == 1)
        {
            Appodeal.hide(8);
        }
        else
        {
            Appodeal.show(8);
        }

        // RefreshDiamondGUI runs again after this because LoadUserDiamonds updates the text before
        // it reads the stored count.
        LoadUserDiamonds();
        RefreshDiamondGUI();
    }

	/// <summary>
	/// Sets diamondReward only when a video is actually shown; outside the editor, nothing happens
	/// if no video is loaded.
	/// </summary>
	public void ShowAd()
    {
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            Appodeal.show(Appodeal.REWARDED_VIDEO, "rewarded_video");
            diamondReward = true;
        }

        if (Application.isEditor)
        {
            Debug.Log("no ad free diamond lol");
            PlayDiamondAnim();
        }
    }

    public void LoadUserDiamonds()
    {
        RefreshDiamondGUI();
        PlayerPrefs.GetInt("UserDiamonds");
        // Returns 0 when the key has never been saved, so a new player starts with no diamonds.
        diamonds = PlayerPrefs.GetInt("UserDiamonds");
    }
    public void RefreshDiamondGUI()
    {
        inGamePanelDiamondText.text = diamonds.ToString();
    }
    public void SaveDiamonds()
    {
        PlayerPrefs.SetInt("UserDiamonds", diamonds);
    }
    public void PlayDiamondAnim()
    {
        animatedDiamond.gameObject.SetActive(true);
        diamonGiveAnim.Play("diamondGive");
    }

    /// <summary>
    /// Static, so it can be called without an instance; it does the same as StarterNoAds except for
    /// the log text.
    /// </summary>
    public static void buyNoAds()
    {
        PlayerPrefs.SetInt("noAds", 1);
        Appodeal.hide(8);
        Debug.Log(" buyNoAds ");
    }
    public void StarterNoAds()
    {
        PlayerPrefs.SetInt("noAds", 1);
        Appodeal.hide(8);
        Debug.Log("starterPack:noads");
    }

    /// <summary>
    /// Spinning takes two taps: with canSpin false, a tap shows a video, and a finished video sets
    /// canSpin; the next tap spins the wheel and clears the flag.
    /// </summary>
    public void spinButtonClick()
    {
        Debug.Log("spinButtonClick canSpin "+ canSpin);
        if (canSpin)
        {
            gs.startWheel();
            canSpin = false;
        }
        else
        {
            if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
            {
                booster = true;
                Debug.Log(" showRewardedVideo tapp ");
                Appodeal.show(Appodeal.REWARDED_VIDEO, "rewarded_video");
            }
        }

        if (Application.isEditor)
        {
            gs.startWheel();
        }
    }

    public void dailyBigBonusButtonClick()
    {
        Debug.Log("dailyBigBonusButtonClick ");
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            daily = true;
            Debug.Log(" showRewardedVideo tapp ");
            Appodeal.show(Appodeal.REWARDED_VIDEO, "rewarded_video");
        }

        if (Application.isEditor)
        {
            gs.getDailyBigBonus();
        }

    }

    /// <summary>
    /// Clears all four labels, then turns exactly one on: 2 if canSpin, 1 if a video is loaded and
    /// none has been watched yet, 3 if one is loaded after watching, and 0 if none is loaded.
    /// spinButtonTexts needs at least four entries.
    /// </summary>
    void FixedUpdate()
    {
        _InGameLanguage.spinButtonTexts[0].gameObject.SetActive(false);
        _InGameLanguage.spinButtonTexts[1].gameObject.SetActive(false);
        _InGameLanguage.spinButtonTexts[2].gameObject.SetActive(false);
        _InGameLanguage.spinButtonTexts[3].gameObject.SetActive(false);

        if (canSpin)
        {
            _InGameLanguage.spinButtonTexts[2].gameObject.SetActive(true);
        }
        else
        {
            if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
            {
                if (watchedVideoCount == 0)
                {
                    _InGameLanguage.spinButtonTexts[1].gameObject.SetActive(true);
                }
                else
                {
                    _InGameLanguage.spinButtonTexts[3].gameObject.SetActive(true);
                }
            }
            else
            {
                _InGameLanguage.spinButtonTexts[0].gameObject.SetActive(true);
            }
        }

        // The daily button can be pressed whenever a video is loaded, or at any time in the
        // editor.
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO) || Application.isEditor)
        {
            dailyBigBonusAdButton.interactable = true;
        }
        else
        {
            dailyBigBonusAdButton.interactable = false;
        }
        
    }

    public void onRewardedVideoLoaded()
    {
        print("Rewarded Video loaded");
    }
    public void onRewardedVideoFailedToLoad()
    {
        print("Rewarded Video failed");
    }
    public void onRewardedVideoShown()
    {
        print("Rewarded Video opened");
    }
    /// <summary>
    /// Closing grants nothing. Rewards come only from onRewardedVideoFinished; a video closed
    /// before it finished leaves no flag for the next one.
    /// </summary>
    public void onRewardedVideoClosed()
    {
        print("Rewarded Video closed");
        Debug.Log("onRewardedVideoClosed canSpin " + canSpin);
        booster = false;
        daily = false;
        diamondReward = false;
    }
    /// <summary>
    /// Each flag is checked on its own and cleared after use, so one finished video pays every
    /// reward asked for with it.
    /// </summary>
    public void onRewardedVideoFinished(int amount, string name)
    {
        // amount and name are only logged; each payout below is fixed, whatever the video reports.
        Debug.Log("Rewarded Video Reward: " + amount + " " + name);
        if (booster)
        {
            booster = false;
            watchedVideoCount++;
            canSpin = true;
            Debug.Log("onRewardedVideoFinished canSpin " + canSpin);
        }
        if (daily)
        {
            daily = false;
            gs.getDailyBigBonus();
            Debug.Log("onRewardedVideoFinished booster " + booster);
        }
        if (diamondReward)
        {
            // One diamond per video; it is saved before the text refresh, so the stored count
            // matches what is shown.
            diamonds += 1;
            PlayDiamondAnim();
            SaveDiamonds();
            RefreshDiamondGUI();
            diamondReward = false;
        }
        
    }
}
