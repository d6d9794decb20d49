using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainGameTests
{
    [Fact]
    public void FirstStartShowsTheTutorialWhoseEndOpensTheMapAndTheEggSelector()
    {
        Game.Start();
        Image page = Game.Find("tutorialImage").GetComponent<Image>();
        Assert.Equal("tutorial1", page.sprite.name);
        Assert.Null(Game.Find("tutorialPrevButton"));
        Game.Run("click tutorialNextButton", "click tutorialNextButton", "click tutorialNextButton");
        Assert.Equal("tutorial4", page.sprite.name);
        Assert.Equal("tutorialLast", Game.Find("tutorialNextButton").GetComponent<Image>().sprite.name);
        Game.Run("click tutorialPrevButton", "click tutorialNextButton", "click tutorialNextButton", "frames 5");
        Assert.Null(Game.Find("tutorialPanel"));
        Assert.NotNull(Game.Find("mapPanel"));
        Assert.NotNull(Game.Find("eggSelectorPanel"));
        Assert.Equal(1, Game.Find("game").GetComponent<gameScript>().stateID);
        Assert.False(Game.Find("game").GetComponent<gameScript>().tapActive);
    }
}
