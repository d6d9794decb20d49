using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    /// <summary>
    /// Sets sound off, quality to its minimum and battery saver on, then restarts to check the
    /// choices were stored, then switches each one back.
    /// </summary>
    [Fact]
    public void SoundQualityAndBatterySaverAreSwitchedSavedAndRestored()
    {
        Game.Later();
        Game.Run("click settingsShow", "click soundButton", "click SetMin", "click ToggleBatterySaver");
        Assert.Equal(0, PlayerPrefs.GetInt("soundOn"));
        Assert.Equal("sound off", Game.Text("Text"));
        Assert.Equal("soundOff", Game.Get<Image>("soundButton").sprite.name);
        Assert.Contains("Sound stopped: gameMusic", Game.Log.ToString());
        // After SetMin the quality level is expected to be 2 and the chosen button takes the
        // panel's selected colour; battery saver caps the frame rate at 30.
        Assert.Equal(2, QualitySettings.level);
        Assert.Equal(Game.Get<QualityManager>("settingsPanel").selectedColor, Game.Get<Image>("SetMin").color);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal("batterySaverOn", Game.Get<Image>("ToggleBatterySaver").sprite.name);
        Game.Run("click settingsHide");
        Assert.Null(Game.Find("settingsPanel"));
        // After the restart there must be no music line in the log, so the stored sound-off state
        // has to be applied before music would start; quality and frame rate must also come back
        // from storage.
        Game.Start("loading", false);
        Game.Run("click playButtonClick", "tap myEggPetGO", "frames 5", "tap myEggPetGO");
        Assert.DoesNotContain("Sound:", Game.Log.ToString());
        Assert.Equal(2, QualitySettings.level);
        Assert.Equal(30, Application.targetFrameRate);
        // Clicking the same sound and battery saver buttons again toggles them back, so the frame
        // rate returns from 30 to 60 and SetMax stores quality 0.
        Game.Run("click settingsShow", "click soundButton", "click SetMax", "click ToggleBatterySaver");
        Assert.Contains("Sound: gameMusic", Game.Log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("quality"));
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void ResetStartsTheFirstEggAfreshWithoutDinosaurs()
    {
        string now = DateTime.Now.ToString();
        // Seeds a running tap multiplier and one saved dinosaur with its name, so reset has both
        // kinds of state to clear.
        Game.Later("egg=3_50", "tapMulti=5", "tapMultiEndDate=" + DateTime.Now.AddMinutes(9), "dino1=1__100_False_" + now + "_" + now, "Dino1name=Rex");
        // The red tint is a marker: the last assertion passes only if reset restores this
        // material's colour.
        Game.Get<KenelCameraManager>("station_1").DinoMaterial.color = Color.red;
        // One extra frame is run so that anything reset does on the following frame is counted
        // before the checks.
        Game.Run("click settingsShow", "click resetShow", "click reset", "frames 1");
        Assert.Equal(0, PlayerPrefs.GetInt("tapMulti"));
        Assert.False(PlayerPrefs.HasKey("dino1") || PlayerPrefs.HasKey("Dino1name"));
        Assert.Null(Game.Find("dino1"));
        Assert.Equal("100", Game.Text("eggCurrentTapText"));
        Assert.Equal("1x", Game.Text("tapMultiText"));
        Assert.Equal("egg_empty", PlayerPrefs.GetString("eggMaterial"));
        Assert.NotNull(Game.Find("eggSelectorPanel"));
        Assert.Null(Game.Find("resetPanel"));
        Assert.NotEqual(Color.red, Game.Get<KenelCameraManager>("station_1").DinoMaterial.color);
    }

    [Fact]
    public void TheRatingPanelShowsOnTheSecondAndSixthStartUntilRated()
    {
        // Starting with the true flag, firstLoad=1 and starts_count 1 or 5 shows the panel;
        // starts_count 5 with the false flag shows none.
        Game.Start("loading", true, "firstLoad=1", "starts_count=1");
        Assert.NotNull(Game.Find("reviewPanel"));
        Game.Run("click Review3");
        Assert.Equal(3, Game.Get<StarManagement>("reviewPanel").stars.Count(s => s.activeSelf));
        Assert.NotNull(Game.Find("thankyoutext"));
        Game.Run("click ReviewWriteEmail");
        Assert.Contains("OpenURL: mailto:support@studio.example?subject=SupportRequest", Game.Log.ToString());
        Game.Start("loading", false, "starts_count=5");
        Assert.Null(Game.Find("reviewPanel"));
        Game.Start("loading", true, "firstLoad=1", "starts_count=5");
        // Five stars opens the store link and closes the panel, while three stars earlier kept it
        // open with the thank-you text and the email option.
        Game.Run("click Review5");
        Assert.Contains("OpenURL: market://details?id=com.studio.example", Game.Log.ToString());
        Assert.Null(Game.Find("reviewPanel"));
        Game.Start("loading", true, "firstLoad=1", "starts_count=1");
        Game.Run("click CloseReviewPanel");
        Assert.Null(Game.Find("reviewPanel"));
        // Closing without rating still advances the count from the seeded 1 to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("starts_count"));
    }

    [Fact]
    public void LinksBadgeVersionAndCloseButton()
    {
        // The multiplier's end date lies one unit in the past, so the boost is already expired
        // when the game loads.
        Game.Later("tapMulti=2", "tapMultiEndDate=" + Game.Ago(1));
        Game.Run("click ShowFacebook", "click ShowTwitter", "click ShowMoreGames", "click hideProf", "click newBadge");
        Assert.Contains("OpenURL: http://studio.example/facebook", Game.Log.ToString());
        Assert.Contains("OpenURL: http://studio.example/twitter", Game.Log.ToString());
        Assert.NotNull(Game.Find("moreGamesPanel"));
        Assert.Null(Game.Find("profPanel"));
        Assert.Equal("1.0.0", Game.Text("versionText"));
        // This log line is expected once the first row of the localisation table is read.
        Assert.Contains("The first row values are:Desc,English [en]", Game.Log.ToString());
        Game.Start("loading", false);
        Assert.Null(Game.Find("newBadge"));
        Assert.Null(Game.Find("GCbutton"));
        Game.Run("click CloseButton");
        Assert.True(Engine.quitRequested);
        // quitRequested is shared static state, so it is cleared here to keep it from leaking into
        // later tests.
        Engine.quitRequested = false;
    }

    [Fact]
    public void TouchEffectCloudsAndNestZoomMoveByThemselves()
    {
        Game.Later();
        Game.Run("touch 100 200");
        Assert.NotNull(Game.Find("touchGfx(Clone)"));
        float cloudY = Game.Find("cloud0").transform.position.y;
        // Two seconds later the touch effect is gone and the cloud has risen; after four more
        // seconds it has sunk back to within half a unit of where it began.
        Game.Run("wait 2");
        Assert.Null(Game.Find("touchGfx(Clone)"));
        Assert.True(Game.Find("cloud0").transform.position.y > cloudY);
        Game.Run("wait 4");
        Assert.True(Game.Find("cloud0").transform.position.y < cloudY + 0.5f);
        Transform cam = Camera.main.transform;
        Game.Run("click ZoomIn");
        Assert.True(cam.position.z > -1.3f);
        Assert.True(Camera.main.fieldOfView < 35f);
        Game.Run("click ZoomOut", "wait 1");
        Assert.InRange(Camera.main.fieldOfView, 25.1f, 34.9f);
        // Two and a half seconds after ZoomOut, the field of view is back at exactly 35 and the
        // camera z at -1.3 to three decimals.
        Game.Run("wait 1.5");
        Assert.Equal(35f, Camera.main.fieldOfView);
        Assert.Equal(-1.3f, cam.position.z, 3);
    }
}
