/*
 * Plays the three minigame scenes, pinball, bouncer and cups. It places the ball on named objects
 * or coordinates, touches the screen, waits, and then checks score texts, logged sounds, physics
 * state and the shared end screen. Count returns how often a pattern has appeared in Game.Log so
 * far, so assertions can require that an event fired a set number of times. The last test also
 * carries a minigame score back into the main game's egg.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MinigameTests
{
    static int Count(string pattern) { return Regex.Matches(Game.Log.ToString(), pattern).Count; }

    [Fact]
    public void PinballPlungerFlippersBumperAndThreeDrainsEndTheGame()
    {
        Game.Start("pinball");
        // Dragging the plunger down far past its travel leaves the spring at its lowest position
        // of -1.05, and the spring sound plays once.
        Game.Run("frames 30", "press 900 500", "move 900 200", "move 900 -2000", "release");
        Assert.Equal(-1.05f, Game.Find("spring").transform.localPosition.y, 3);
        Assert.Equal(1, Count("Sound: spring"));
        // Three touches in one go turn the flipper to 342 degrees but log the flipper sound once;
        // on the next frame it stands at 354.
        Game.Run("place ball switch1", "frames 1", "touch 900 500", "touch 900 500", "touch 900 500");
        Assert.Equal(342f, Game.Get<PinballGame>("pinball").arm1.eulerAngles.z, 1);
        Assert.Equal(1, Count("Sound: flipper"));
        Game.Run("frames 1");
        Assert.Equal(354f, Game.Get<PinballGame>("pinball").arm1.eulerAngles.z, 1);
        Game.Run("place ball bumper1", "frames 1");
        Assert.Equal("+10", Game.Text("scoreText"));
        Assert.Equal("bumperLit", Game.Get<SpriteRenderer>("bumper1").sprite.name);
        // Two drains leave the game running in state 0; only the third drain opens the end screen.
        Game.Run("place ball drain", "frames 30", "place ball drain", "frames 30");
        Assert.Null(Game.Find("endScreen"));
        Assert.Equal(0, Game.Get<PinballGame>("pinball").state);
        Game.Run("place ball drain", "frames 1");
        Assert.Equal("10", Game.Text("endScore"));
        // Across the three drains, the gameover sound is logged three times.
        Assert.Equal(3, Count("Sound: gameover"));
        Game.Run("click Restart");
        // The trailing space in the pattern stops show 1 from also matching longer ids that start
        // with 1.
        Assert.Equal(1, Count("Appodeal: show 1 "));
        Game.Run("click Reset", "frames 1");
        Assert.Equal("+0", Game.Text("scoreText"));
    }

    [Fact]
    public void PinballStarNestLanePusherShotCounterAndFlipperBounce()
    {
        Game.Start("pinball");
        Vector3 starAt = Game.Find("star").transform.position;
        // Moving the ball to -4 4 between the two star placements ends the first contact, so the
        // second placement scores again.
        Game.Run("frames 100", "place ball star", "frames 1", "place ball -4 4", "frames 1", "place ball star", "frames 1");
        Assert.Equal("+50", Game.Text("scoreText"));
        Game.Run("frames 50");
        // After 50 frames the star has moved from its starting spot.
        Assert.NotEqual(starAt, Game.Find("star").transform.position);
        // Passing switch1 and then the nest adds 200 to the 50, returns the ball to its launch
        // spot at 4, -4.5 and puts the state back to 0.
        Game.Run("place ball switch1", "frames 1", "place ball nest", "frames 1");
        Assert.Equal("+250", Game.Text("scoreText"));
        Assert.Equal(new Vector3(4f, -4.5f, 0), Game.Find("ball").transform.position);
        Assert.Equal(0, Game.Get<PinballGame>("pinball").state);
        Game.Run("place ball lane", "frames 1");
        Assert.Equal(0.7f, Game.Get<SpriteRenderer>("lane").color.r, 3);
        Game.Run("place ball pusher", "frames 2");
        Assert.True(Game.Get<Rigidbody2D>("ball").velocity.y > 0);
        // The ball enters the shot counter twice but the shot is logged once, and the lane's
        // colour is back to white.
        Game.Run("place ball shotCounter", "frames 1", "place ball -4 4", "frames 1", "place ball shotCounter", "frames 1");
        Assert.Equal(1, Count("Analytics: Minigame01 - Shot"));
        Assert.Equal(Color.white, Game.Get<SpriteRenderer>("lane").color);
        Game.Run("place ball BGmap_collide", "frames 1", "place ball dem1", "frames 1");
        Assert.Equal(1, Count("Sound: hit"));
        Assert.Equal(1, Count("Sound: bouncer"));
        // The ball is placed next to the raised flipper, and the touches bounce it upward at 17
        // times 0.2, which is 3.4.
        Game.Run("place ball switch1", "frames 1", "place ball 1.5 -3.8", "touch 900 500", "touch 900 500");
        Assert.Equal(2, Count("Sound: hit"));
        Assert.Equal(17f * 0.2f, Game.Get<Rigidbody2D>("ball").velocity.y, 3);
        Game.Run("click Menu", "frames 1");
        Assert.Equal("loading", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BouncerScoresABallRestingTwoSecondsInAField()
    {
        Game.Start("bouncer");
        // A ball resting 2.1 seconds in field3 scores 100, uses one of three shots and returns to
        // the launch spot.
        Game.Run("place ball field3", "wait 2.1");
        Assert.Equal("+100", Game.Text("scoreText"));
        Assert.Equal("2/3", Game.Text("shotsText"));
        Assert.Equal(new Vector3(4f, -4.5f, 0), Game.Find("ball").transform.position);
        // The ball leaves field1 after 1 second, so the 2 seconds waited elsewhere score nothing.
        Game.Run("place ball field1", "wait 1", "place ball 0 -3", "wait 2");
        Assert.Equal("+100", Game.Text("scoreText"));
        // The third shot ends the round at 200, with one big win and two small wins logged.
        Game.Run("place ball field2", "wait 2.1", "place ball field4", "wait 2.1");
        Assert.Equal("200", Game.Text("endScore"));
        Assert.Equal(1, Count("Sound: bigWin"));
        Assert.Equal(2, Count("Sound: smallWin"));
    }

    [Fact]
    public void BouncerZoneChangesTheMaterialAndWallsSoundByKind()
    {
        Game.Start("bouncer");
        // The zone switches the ball to a material with bounciness 0.9 and friction 0.1, and the
        // two wall kinds log different sounds.
        Game.Run("place ball physChange", "frames 1", "place ball metalWall", "frames 1", "place ball wall", "frames 1");
        PhysicsMaterial2D material = Game.Get<CircleCollider2D>("ball").sharedMaterial;
        Assert.Equal(0.9f, material.bounciness);
        Assert.Equal(0.1f, material.friction);
        Assert.Equal(1, Count("Sound: metal"));
        Assert.Equal(1, Count("Sound: wood"));
    }

    [Fact]
    public void CupGameMixesAndTheRightCupScoresTheWrongOneEndsIt()
    {
        Game.Start("cups");
        CupMatcher cm = Game.Get<CupMatcher>("cupMatcher");
        // The cup whose egg renderer is enabled holds the egg.
        int right = Enumerable.Range(0, 3).First(i => cm.eggs[i].enabled);
        Game.Run("click cup" + right);
        // Clicking a cup before any mix does nothing.
        Assert.Equal(0, cm.mixes);
        // A click during mixing is ignored while the hourglass shows and the mix button is hidden.
        Game.Run("click mixButton", "frames 1", "click cup" + right);
        Assert.NotNull(Game.Find("hourglass"));
        Assert.Null(Game.Find("mixButton"));
        Game.Run("wait 5");
        Assert.Null(Game.Find("hourglass"));
        // One mix logs six changes, and afterwards the second audio source plays at pitch 1.05.
        Assert.Equal(6, Count("changes: "));
        Assert.Equal(1.05f, cm.ausos[1].pitch, 3);
        Game.Run("click cup" + right);
        Assert.Equal("+10", Game.Text("scoreText"));
        Assert.NotNull(Game.Find("mixButton"));
        // Adding 1 modulo 3 picks a cup other than the right one; that wrong pick ends the game at
        // 10, with speed raised to 1.1 by the round that scored.
        Game.Run("click mixButton", "wait 5", "click cup" + (right + 1) % 3);
        Assert.Equal(1.1f, cm.speed, 3);
        Assert.Equal("10", Game.Text("endScore"));
        Assert.Equal(1, Count("Sound: lost"));
    }

    [Fact]
    public void EndScreenDoublesForAVideoRestartsAndHomeTapsTheScoreIntoTheEgg()
    {
        // Egg 2 starts with 2000 taps, so the score brought back from the bouncer can be read off
        // the count.
        Game.Later("egg=2_2000");
        Game.Run("scene bouncer", "place ball field3", "wait 2.1", "place ball field1", "wait 2.1", "place ball field1", "wait 2.1", "click DoubleForVideo", "frames 2");
        // The video doubles the bouncer score to the saved 240.
        Assert.Equal(240, PlayerPrefs.GetInt("minigamescore"));
        Assert.Equal("240", Game.Text("endScore"));
        Game.Run("click Home", "frames 2", "click playButtonClick", "tap myEggPetGO", "frames 5", "tap myEggPetGO");
        // 2000 less the 240 carried over is 1760, and the counting tap removes 1 more, giving
        // 1759; the carried score is then cleared.
        Assert.Equal("1759", Game.Text("eggCurrentTapText"));
        Assert.Equal(0, PlayerPrefs.GetInt("minigamescore"));
        Game.Start("cups");
        CupMatcher cm = Game.Get<CupMatcher>("cupMatcher");
        int wrong = Enumerable.Range(0, 3).First(i => !cm.eggs[i].enabled);
        // Restart after a lost cup round restores speed 1, zero mixes, one egg and the mix button.
        Game.Run("click mixButton", "wait 5", "click cup" + wrong, "click Restart");
        Assert.Equal(1f, cm.speed);
        Assert.Equal(0, cm.mixes);
        Assert.Equal(1, cm.eggs.Count(e => e.enabled));
        Assert.NotNull(Game.Find("mixButton"));
    }
}
