/*
 * Drives the game through scripted input to check the kennel station view, the DNA skin palette
 * and the in-app purchases. Each test starts the game through Game.Later, sometimes with saved
 * preferences in key=value form. It then feeds commands such as clicks, taps, drags and frame
 * counts to Game.Run. Results are read back from scene objects, PlayerPrefs and the Game.Log
 * transcript. AtKennel seeds one dinosaur and walks from the main menu into station 1, so tests
 * that use it begin zoomed in on that kennel. The tests expect purchases to be declined until
 * UnityPurchasing.paysInTest is set, and they clear that flag again right after the paying click.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class KennelStoreTests
{
    /// <summary>
    /// Extra prefs are appended after the seeded dinosaur record, so a caller can add diamonds or
    /// an egg without losing dinosaur 1.
    /// </summary>
    static void AtKennel(params string[] prefs)
    {
        // The dinosaur record has the shape dinosaurPet saves, with 100 hp and both timestamps at
        // now, so no hp has been lost yet; Dino1name gives the kennel a name to show.
        Game.Later(new[] { "dino1=1__100_False_" + DateTime.Now + "_" + DateTime.Now, "Dino1name=Rex" }.Concat(prefs).ToArray());
        // The 80 frames after tapping station_1 give the zoom time to end before callers compare
        // camera position and field of view.
        Game.Run("click playButtonClick", "frames 5", "tap station_1", "frames 80");
    }

    /// <summary>
    /// The property named Camera hides the UnityEngine.Camera type inside this class, which is why
    /// the other lines spell that type out in full.
    /// </summary>
    static Transform Camera { get { return UnityEngine.Camera.main.transform; } }

    [Fact]
    public void TappingAStationZoomsInAndShowsItsDinosaurAndBackZoomsOut()
    {
        AtKennel();
        Assert.Equal(2, Game.Script.stateID);
        Assert.Equal(Game.Find("station_1").transform.Find("cam").position, Camera.position);
        Assert.Equal(25f, UnityEngine.Camera.main.fieldOfView);
        Assert.Equal("Rex", Game.Text("currentDinoName"));
        // Seventy frames bring the state back to 1 with map dragging still off; map dragging only
        // turns on after 10 more frames.
        Game.Run("click backToMapButtonClick", "frames 70");
        Assert.Equal(1, Game.Script.stateID);
        Assert.Null(Game.Find("kennelPanel"));
        Assert.False(Game.Script.mapMove);
        Game.Run("frames 10");
        Assert.True(Game.Script.mapMove);
        Assert.Equal(new Vector3(-243f, 222.2f, -1.3f), Camera.position);
        Assert.Equal(35f, UnityEngine.Camera.main.fieldOfView);
        // Only dinosaur 1 is saved, so tapping station 2 must not open a kennel panel.
        Game.Run("tap station_2", "frames 80");
        Assert.Null(Game.Find("kennelPanel"));
    }

    [Fact]
    public void DraggingTheMapGlidesTheCameraWithinItsRange()
    {
        Game.Later();
        Game.Run("click playButtonClick", "frames 5", "press 500 1000", "move 500 800", "release", "frames 5");
        float x = Camera.position.x;
        // A 200-pixel drag has moved the camera more than 20 units right of its start of -243, but
        // not past 0.
        Assert.InRange(x, -243f + 20f, 0f);
        Game.Run("frames 100");
        // With no input, the camera keeps gliding in the same direction during the following
        // frames.
        Assert.True(Camera.position.x > x);
        // A drag across the whole screen height is far more than the range allows, so after it
        // settles the camera stops at the limit of 64.
        Game.Run("press 500 1900", "move 500 0", "release", "frames 100");
        Assert.Equal(64f, Camera.position.x);
    }

    [Fact]
    public void SkinsRecolourTheDinosaurAndPaidOnesCostTwoDiamonds()
    {
        // Three diamonds are enough for one paid skin at two diamonds each, but not for two.
        AtKennel("UserDiamonds=3");
        KenelCameraManager kennel = Game.Get<KenelCameraManager>("station_1");
        Game.Run("click LoadDNAPalette", "click DNA1Button");
        Assert.Equal(kennel.FreeSkin1[0], Game.Get<Image>("dna1Color1").color);
        Assert.Equal(kennel.FreeSkin1[0], Game.Get<Renderer>("dino1").material.color);
        Assert.Equal(kennel.FreeSkin1[1], kennel.DinoMaterial.GetColor("_SpecColor"));
        Assert.Equal("FreeSkin1", kennel.currentSkin);
        Assert.NotNull(Game.Find("station_1").transform.Find("particleSpawn").GetChild(0).GetComponent<particeSelfDestroy>());
        Game.Run("click DNA5Button");
        Assert.Equal(kennel.PaidSkin5[0], kennel.DinoMaterial.color);
        // DNA5 is a paid skin: 3 diamonds less 2 leaves 1.
        Assert.Equal(1, PlayerPrefs.GetInt("UserDiamonds"));
        Game.Run("click DNA6Button");
        // With 1 diamond left, DNA6 only plays the gem panel prompt, and currentSkin keeps the
        // value set by the DNA5 purchase.
        Assert.Equal("gemPanelAnim", Game.Get<Animation>("gemPanel").lastPlayed);
        Assert.Equal("PaidSkin1", kennel.currentSkin);
        Game.Run("click DisableSkins");
        // DisableSkins removes the free skin button and leaves the paid one.
        Assert.Null(Game.Find("DNA1Button"));
        Assert.NotNull(Game.Find("DNA5Button"));
        Game.Run("click ClosePanel", "frames 40");
        Assert.Equal("panelHide", Game.Get<Animation>("DNAPanel").lastPlayed);
        // Closing the panel also clears the particle effect spawned by the first skin choice.
        Assert.Equal(0, Game.Find("station_1").transform.Find("particleSpawn").childCount);
        Game.Script.reset();
        Assert.False(kennel.isColored);
        Assert.Equal(kennel.DefaultSkin[0], kennel.DinoMaterial.color);
    }

    [Fact]
    public void AnEggHatchedAtTheKennelLeavesNoEffectBehindOnceASkinIsChosen()
    {
        // The egg record egg=2_1 leaves a single tap on egg 2, so the key A tap ends it while
        // station 1's kennel is open; choosing a skin must then leave station 2 with no effect.
        AtKennel("egg=2_1");
        Game.Run("key A", "click LoadDNAPalette", "click DNA1Button", "frames 1");
        Assert.Equal(0, Game.Find("station_2").transform.Find("particleSpawn").childCount);
    }

    [Fact]
    public void TheStoreDeclinesTheStarterPackAndATestsPaymentGrantsIt()
    {
        Game.Later();
        Game.Run("click Accept", "frames 1");
        // The declined attempt is still logged, with price 2, USD and a success flag of False.
        Assert.Contains("Answers: Purchase 2, USD, False, starterPackage", Game.Log.ToString());
        Assert.Equal("screenHide", Game.Get<Animation>("starterPackPanel").lastPlayed);
        Assert.Equal(0, gameScript.tapMulti);
        UnityPurchasing.paysInTest = true;
        Game.Run("click Accept");
        UnityPurchasing.paysInTest = false;
        Assert.Equal(9, PlayerPrefs.GetInt("tapMulti"));
        // The 1439 to 1440 minute window is one day less the moments spent between the grant and
        // this check.
        Assert.InRange(DateTime.Parse(PlayerPrefs.GetString("tapMultiEndDate")), DateTime.Now.AddMinutes(1439), DateTime.Now.AddMinutes(1440));
        Assert.Equal(10, PlayerPrefs.GetInt("UserDiamonds"));
        Assert.Equal(1, PlayerPrefs.GetInt("noAds"));
        Assert.Contains("Answers: Purchase 2, USD, True, starterPackage", Game.Log.ToString());
    }

    [Fact]
    public void NoAdsIsDeclinedAndATestsPaymentHidesTheBannerForGood()
    {
        Game.Later();
        Game.Run("click settingsShow", "click BuyNoAds");
        Assert.Contains("Answers: Purchase 1, USD, False, noAds", Game.Log.ToString());
        Assert.False(PlayerPrefs.HasKey("noAds"));
        UnityPurchasing.paysInTest = true;
        Game.Run("click BuyNoAds");
        UnityPurchasing.paysInTest = false;
        Assert.Contains("Appodeal: hide 8", Game.Log.ToString());
        // After a restart of the loading scene, the banner is hidden again and never shown, so the
        // bought noAds state outlives the session.
        Game.Start("loading", false);
        Assert.Contains("Appodeal: hide 8", Game.Log.ToString());
        Assert.DoesNotContain("Appodeal: show 8", Game.Log.ToString());
    }
}
