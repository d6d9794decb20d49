/*
 * Exercises the main game scene end to end. It covers the first-start tutorial, the main menu, egg
 * choice and tapping, hatching and naming, hunger, pause notifications, the wheel, multipliers,
 * the gift box, the daily bonus and rewarded videos. Game.Start with no arguments leads to the
 * tutorial, and Game.Later leads to the main menu. Both take preferences in key=value form, and
 * Game.Start("loading", false, ...) restarts mid-test to check what was saved. Egg records read
 * id_remainingTaps. Several tests compare times with DateTime.Now, so their expected windows allow
 * for the seconds a run takes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainGameTests
{
    [Fact]
    public void FirstStartShowsTheTutorialWhoseEndOpensTheMapAndTheEggSelector()
    {
        Game.Start();
        Image page = Game.Get<Image>("tutorialImage");
        Assert.Equal("tutorial1", page.sprite.name);
        Assert.Null(Game.Find("tutorialPrevButton"));
        // Three clicks move from page 1 to page 4, the last page, where the next button changes to
        // its last-page sprite.
        Game.Run("click tutorialNextButton", "click tutorialNextButton", "click tutorialNextButton");
        Assert.Equal("tutorial4", page.sprite.name);
        Assert.Equal("tutorialLast", Game.Get<Image>("tutorialNextButton").sprite.name);
        // Previous goes back to page 3, the two nexts reach page 4 and then pass it, and that
        // closes the tutorial.
        Game.Run("click tutorialPrevButton", "click tutorialNextButton", "click tutorialNextButton", "frames 5");
        Assert.Null(Game.Find("tutorialPanel"));
        Assert.NotNull(Game.Find("mapPanel"));
        Assert.NotNull(Game.Find("eggSelectorPanel"));
        Assert.Equal(1, Game.Script.stateID);
        // Egg tapping stays off while the egg selector is open.
        Assert.False(Game.Script.tapActive);
    }

    [Fact]
    public void LaterStartShowsTheMainMenuAndPlayEntersTheGame()
    {
        Game.Later();
        Assert.NotNull(Game.Find("mainMenuPanel"));
        foreach (string hidden in new[] { "tutorialPanel", "settingsPanel", "resetPanel", "overlayPanel", "eggSelectorPanel" }) Assert.Null(Game.Find(hidden));
        Game.Run("click playButtonClick", "frames 1");
        Assert.NotNull(Game.Find("ingameMenuPanel"));
        Assert.NotNull(Game.Find("mapPanel"));
        Assert.Equal(1, Game.Script.stateID);
        Assert.True(Game.Script.tapActive);
    }

    [Fact]
    public void AnEmptyEggSavedOnALaterStartOpensTheSelector()
    {
        Game.Later("eggMaterial=egg_empty");
        Game.Run("click playButtonClick", "frames 1");
        Assert.NotNull(Game.Find("eggSelectorPanel"));
        Assert.False(Game.Script.tapActive);
    }

    [Fact]
    public void APaidEggCostsThreeDiamondsAndItsMaterialIsLoadedOnTheNextStart()
    {
        Game.Later("eggMaterial=egg_empty", "UserDiamonds=4");
        Game.Run("click SelectPayEgg1");
        // The paid egg costs three diamonds: 4 less 3 leaves 1.
        Assert.Equal(1, PlayerPrefs.GetInt("UserDiamonds"));
        Assert.Null(Game.Find("eggSelectorPanel"));
        Assert.Equal("egg_pay1", PlayerPrefs.GetString("eggMaterial"));
        // The restart shows that both the chosen material and the diamond count were saved.
        Game.Start("loading", false);
        Assert.Equal("egg_pay1", Game.Get<Renderer>("myEggPetGO").material.name);
        Assert.Equal("1", Game.Text("diamondText"));
    }

    [Fact]
    public void TooFewDiamondsPlayTheWatchAdPromptAndLeaveAnEmptyEgg()
    {
        // Five diamonds are too few for a premium egg: nothing is charged, and the empty egg and
        // the selector remain.
        Game.Later("eggMaterial=egg_empty", "UserDiamonds=5");
        Game.Run("frames 1", "click SelectPremiumEgg1", "frames 1");
        Assert.Equal("watchAdvAnim", Game.Get<Animation>("watchAdv").lastPlayed);
        Assert.Equal("gemPanelAnim", Game.Get<Animation>("gemPanel").lastPlayed);
        Assert.Contains("Sound: eggAlert", Game.Log.ToString());
        Assert.Equal("egg_empty", Game.Get<Renderer>("myEggPetGO").material.name);
        Assert.NotNull(Game.Find("eggSelectorPanel"));
        Assert.Equal(5, PlayerPrefs.GetInt("UserDiamonds"));
    }

    [Fact]
    public void TappingTheSelectedEggCountsDownAndIsKeptOverARestart()
    {
        // A multiplier of 1 that is still running makes each tap count 2, which is what the +2
        // text and the drop from 100 to 98 show.
        Game.Later("tapMulti=1", "tapMultiEndDate=" + DateTime.Now.AddMinutes(5));
        // The first tap on the egg only zooms in, to state 2 with the overlay; the second tap
        // counts.
        Game.Run("click playButtonClick", "tap myEggPetGO", "frames 5");
        Assert.Equal(2, Game.Script.stateID);
        Assert.NotNull(Game.Find("overlayPanel"));
        Game.Run("tap myEggPetGO");
        Assert.Equal("98", Game.Text("eggCurrentTapText"));
        Assert.Equal("Total taps: 2", Game.Text("totalTapText"));
        Assert.Equal("+2", Game.Text("tapText0"));
        Assert.Equal("1_98", PlayerPrefs.GetString("egg"));
        // Key A counts as one more tap: 98 less 2 gives the saved 96.
        Game.Run("key A");
        Assert.Equal("1_96", PlayerPrefs.GetString("egg"));
        // A saved remainder of 500 is shown as the egg's 100.
        Game.Start("loading", false, "egg=1_500");
        Assert.Equal("100", Game.Text("eggCurrentTapText"));
    }

    /// <summary>
    /// The egg has one tap left, so the first tap zooms in and the second one hatches it.
    /// </summary>
    static void Hatch()
    {
        Game.Later("egg=1_1");
        Game.Run("click playButtonClick", "tap myEggPetGO", "frames 5", "tap myEggPetGO");
    }

    [Fact]
    public void AHatchedDinosaurAppearsAndTheNamingPanelOpensAtTheFadesMiddle()
    {
        Hatch();
        Assert.NotNull(Game.Find("dino1"));
        Assert.StartsWith("1__100_False_", PlayerPrefs.GetString("dino1"));
        Assert.Contains("open", Game.Get<Animator>("popup").triggers);
        Assert.Equal(1, Game.Find("station_1").transform.Find("particleSpawn").childCount);
        Assert.False(Game.Script.touchActive);
        // The naming panel is still absent after 72 frames and is present after one more, which is
        // the middle of the fade.
        Game.Run("frames 72");
        Assert.Null(Game.Find("dinoPanel"));
        Game.Run("frames 1");
        Assert.Equal("Rexy", Game.Get<InputField>("DinoNameField").text);
        Assert.NotNull(Game.Find("Dino1Model"));
        Assert.Contains("Social: report achievement1 100", Game.Log.ToString());
        Assert.True(Game.Script.touchActive);
        // The next egg is saved as id 2 with 2000 taps.
        Assert.Equal("2_2000", PlayerPrefs.GetString("egg"));
        Game.Run("frames 1");
        // The egg selector opens one frame after naming begins, so the player can pick egg 2.
        Assert.NotNull(Game.Find("eggSelectorPanel"));
    }

    [Fact]
    public void AnAppendedFadeSwapsOnlyItsOwnObjectsEvenPastTheMiddle()
    {
        Game.Later();
        GameObject shown = new GameObject("shown"), added = new GameObject("added"), late = new GameObject("late");
        foreach (GameObject go in new[] { shown, added, late }) go.SetActive(false);
        // The first fade shows only the object named shown and hides nothing; 160 frames let it
        // finish.
        faderScript.fadeNow(new List<GameObject> { shown }, new List<GameObject>());
        Game.Run("frames 160");
        // Switching shown off by hand means that if it is still off after the appended fade, that
        // fade did not replay the first fade's list.
        shown.SetActive(false);
        faderScript.fadeNow(new List<GameObject> { added }, new List<GameObject>(), true);
        Game.Run("frames 80");
        Assert.True(added.activeSelf);
        Assert.False(shown.activeSelf);
        // The third call also appends, and its object must still be shown even though it joins a
        // fade already under way.
        faderScript.fadeNow(new List<GameObject> { late }, new List<GameObject>(), true);
        Game.Run("frames 80");
        Assert.True(late.activeSelf);
    }

    [Fact]
    public void NamingSavesTheTypedOrTheDefaultNameAndOpensTheStarterPack()
    {
        Hatch();
        Game.Run("frames 80", "type DinoNameField Rex", "frames 1", "click DinoRenameB");
        Assert.Equal("Rex", PlayerPrefs.GetString("Dino1name"));
        Assert.Contains("Answers: Dino Data DinoID=1, Default Name=Rexy, Name=Rex", Game.Log.ToString());
        Assert.Null(Game.Find("dinoPanel"));
        Assert.Equal("screenShow", Game.Get<Animation>("starterPackPanel").lastPlayed);
        Hatch();
        // Typing nothing keeps the default name, so the save holds Rexy.
        Game.Run("frames 80", "type DinoNameField", "frames 1", "click DinoRenameB");
        Assert.Equal("Rexy", PlayerPrefs.GetString("Dino1name"));
    }

    [Fact]
    public void AHungryDinosaurRaisesItsAlertAndBubbleAndFeedingFillsIt()
    {
        string now = DateTime.Now.ToString();
        // Dino1's hp timestamp is 58.5 seconds old at 50 hp. After the 1.6-second sleep a whole
        // minute has passed, so hp drops to 49, below half, and the dinosaur turns hungry.
        Game.Later("dino1=1__50_False_" + DateTime.Now.AddSeconds(-58.5) + "_" + DateTime.Now.AddSeconds(2), "dino2=2__100_False_" + now + "_" + DateTime.Now.AddSeconds(-3.5));
        Game.Run("click playButtonClick", "frames 5");
        // The egg's 96 or 97 and the 2 taps per second come from the two saved dinosaurs; the
        // range absorbs timing.
        Assert.InRange(int.Parse(Game.Text("eggCurrentTapText")), 96, 97);
        Assert.Equal("2 tap/sec", Game.Text("tapPerSecText"));
        Thread.Sleep(1600);
        Game.Run("frames 2");
        Assert.NotNull(Game.Find("alertView3"));
        Assert.NotNull(Game.Find("dinoBubble1"));
        // A hungry dinosaur's animator is stopped, the same rule as in DinosaurPetTests.
        Assert.Equal(0f, Game.Get<Animator>("dino1").speed);
        Game.Run("click dinoBubble1", "frames 1");
        // Feeding through the bubble refills hp to 100 and removes the bubble.
        Assert.StartsWith("1__100_", PlayerPrefs.GetString("dino1"));
        Assert.Null(Game.Find("dinoBubble1"));
    }

    [Fact]
    public void PauseSchedulesTheNotificationsAndComingBackCreditsTheDinosaursTaps()
    {
        string ago = Game.Ago(10.5);
        // Dino1's 10.5 minutes of auto taps outnumber the 50 taps left on the egg, so the egg
        // saves 1_0 and the profile credits 50.
        Game.Later("egg=1_50", "dino1=1__100_False_" + ago + "_" + ago);
        Assert.Equal("50", Game.Text("profText1_taps"));
        Assert.Equal("1_0", PlayerPrefs.GetString("egg"));
        Game.Run("pause");
        Assert.Equal(new[] { 1, 2, 3, 4 }, LocalNotification.pending.Keys);
        // Notification 4 is due in 259200 seconds, three days, less up to ten seconds for the run.
        Assert.InRange((LocalNotification.pending[4] - DateTime.Now).TotalSeconds, 259190, 259200);
        Game.Run("resume");
        Assert.Empty(LocalNotification.pending);
    }

    [Fact]
    public void TheWheelSpinsAfterARewardedVideoAndGivesAMultiplierOrDiamonds()
    {
        Game.Later();
        // The first spin click needs a rewarded video, which brings up spinText2; only the second
        // click spins, and 400 frames let the wheel stop.
        Game.Run("click playButtonClick", "click wheelPanelShow", "click spinButton", "frames 2");
        Assert.NotNull(Game.Find("spinText2"));
        Game.Run("click spinButton", "frames 400");
        Assert.Contains("Answers: PrizeWheel Spinned=1", Game.Log.ToString());
        // The prize is random, so the test branches: no multiplier means the prize was 2 diamonds.
        if (gameScript.tapMulti == 0)
        {
            Assert.Equal(2, PlayerPrefs.GetInt("UserDiamonds"));
            return;
        }
        Assert.Contains(gameScript.tapMulti, new[] { 2, 5, 7 });
        Assert.Equal(gameScript.tapMulti, PlayerPrefs.GetInt("tapMulti"));
        Assert.InRange(DateTime.Parse(PlayerPrefs.GetString("tapMultiEndDate")), DateTime.Now.AddMinutes(29), DateTime.Now.AddMinutes(30));
        // The text shows the multiplier plus one, so 5 reads as 6x.
        Assert.Equal(gameScript.tapMulti + 1 + "x", Game.Text("tapMultiText"));
    }

    [Fact]
    public void AnExpiredMultiplierEndsWithItsAlert()
    {
        // The tap multiplier ended a minute ago, while the gift multiplier of 2 still has three
        // minutes left.
        Game.Later("tapMulti=5", "tapMultiEndDate=" + Game.Ago(1), "giftMulti=2", "giftMultiEndDate=" + DateTime.Now.AddMinutes(3));
        Assert.Equal(0, PlayerPrefs.GetInt("tapMulti"));
        Assert.NotNull(Game.Find("alertView2"));
        // Only the gift multiplier is left, so 2 plus one reads 3x.
        Assert.Equal("3x", Game.Text("tapMultiText"));
    }

    [Fact]
    public void ADueGiftBoxGivesAMultiplierOrBonusTaps()
    {
        Game.Later("nextGiftDate=" + Game.Ago(1));
        Game.Run("frames 3");
        // Across three frames the gift box is logged once, not once per frame.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Game.Log.ToString(), "GiftBoxShown"));
        Game.Run("click giftButton");
        Assert.True(DateTime.Parse(PlayerPrefs.GetString("nextGiftDate")) > DateTime.Now.AddMinutes(2));
        // The gift is random: either a multiplier view with a value of 1 to 4 for 2 to 5 minutes,
        // or bonus taps taken off the egg's 100.
        if (Game.Find("giftView2"))
        {
            Assert.InRange(int.Parse(Game.Text("giftText2_multi")), 1, 4);
            Assert.InRange(int.Parse(Game.Text("giftText2_minutes")), 2, 5);
            Assert.Equal(gameScript.giftMulti, PlayerPrefs.GetInt("giftMulti"));
        }
        else Assert.Equal(100 - int.Parse(Game.Text("giftText1_bonusTaps")), int.Parse(Game.Text("eggCurrentTapText")));
        Game.Run("click hideGiftPanel");
        Assert.Null(Game.Find("giftPanel"));
    }

    [Fact]
    public void TheDailyBonusGivesTenPercentAfterAVideoOrTwoPercentAtOnce()
    {
        Game.Later();
        Game.Run("frames 1");
        // The offered +10 taps is ten percent of the egg's 100.
        Assert.Equal("+10 taps", Game.Find("dailyBonusPanel").transform.Find("Panel/watchVideoDailyButton/Text").GetComponent<Text>().text);
        Assert.False(string.IsNullOrEmpty(PlayerPrefs.GetString("lastBonus")));
        Game.Run("click watchVideoDailyButton", "frames 2");
        Assert.Equal("90", Game.Text("eggCurrentTapText"));
        // A bonus last taken one day and one minute ago is due again; without a video, two percent
        // turns 100 into 98.
        Game.Later("lastBonus=" + Game.Ago(24 * 60 + 1));
        Game.Run("frames 1", "click noVideoDailyButton");
        Assert.Equal("98", Game.Text("eggCurrentTapText"));
        // A bonus taken just now is not due, so no panel opens.
        Game.Later("lastBonus=" + DateTime.Now);
        Game.Run("frames 2");
        Assert.Null(Game.Find("dailyBonusPanel"));
    }

    [Fact]
    public void AWatchedVideoGivesOneDiamondKeptOverARestart()
    {
        Game.Later();
        // A later start logs the Appodeal show call with 8.
        Assert.Contains("Appodeal: show 8", Game.Log.ToString());
        Game.Run("click ShowAd", "frames 2");
        Assert.Equal("1", Game.Text("diamondText"));
        Assert.NotNull(Game.Find("animatedDiamond"));
        Game.Start("loading", false);
        Assert.Equal("1", Game.Text("diamondText"));
        // When no ad is available, clicking ShowAd adds no diamond, and the count stays at 1.
        Appodeal.noAdsAvailable = true;
        Game.Run("click ShowAd", "frames 2");
        Appodeal.noAdsAvailable = false;
        Assert.Equal(1, PlayerPrefs.GetInt("UserDiamonds"));
    }
}
