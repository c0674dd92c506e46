/*
 * Checks the Title scene's routing and the Tutorial's skip. It goes by the resulting scene name
 * and the saved prefs.
 */
using UnityEngine;
using Xunit;

public class TitleTests : SceneTest
{
    [Fact]
    public void FirstStartGoesToTutorialLaterStartsToLobby()
    {
        Start("Title");
        Do("wait 1", "call Title.GameStart", "wait 2");
        Assert.Equal("Tutorial", Host.SceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstGame"));

        // This second start finds FirstGame already saved as 1, so it goes to the lobby instead.
        Start("Title");
        Do("wait 1", "call Title.GameStart", "wait 2");
        Assert.Equal("MainLobby2", Host.SceneName);
    }

    [Fact]
    public void OpeningSkipStartsStageOneOfThemeZero()
    {
        PlayerPrefs.SetInt("StageNo", 7);
        PlayerPrefs.SetInt("CurrentThemeNo", 3);
        Start("Tutorial");
        // The skip ignores the preset stage and theme. It saves stage 1 and theme 0, then loads
        // Play2.
        Do("call Opening.SkipButtonOn", "call Opening.GotoLobby", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("StageNo"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentThemeNo"));
        Assert.Equal("Play2", Host.SceneName);
    }
}
