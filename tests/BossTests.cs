/*
 * Plays the Boss scene through SceneTest using steps written as "call Type.Method" and "wait
 * seconds" strings, replaying by hand the animation events that one boss pattern's clip fires. The
 * tests check the opening camera zoom and that five well-timed slashes empty five lives and lead
 * to the epilogue. They check the rewards written to PlayerPrefs for theme 0 and for another
 * theme, the loss when the slash button is gone before the judge, and that patterns alternate
 * sides. PlayerPrefs are set before Start, and Hit and Win keep the event order the clip gives.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : SceneTest
{
    // The animation events one pattern's clip fires, in order; the slash button's press goes between
    // SlashButtonOn and SlashButtonOff.
    static readonly string[] Approach = { "call BossArea.HeroRun", "call BossArea.BossRun", "call BossBattle.CameraZoom", "call BossBattle.TimeSlow", "call BossBattle.SlashButtonOn" };
    static readonly string[] Strike = { "call BossBattle.SlashButtonOff", "call BossBattle.TimeReset", "call BossBattle.CameraReset", "call BossBattle.BossSlashCheck", "call BossBattle.BloodLineOn", "call BossBattle.Judge", "call BossBattle.BloodLineOff" };
    const string Press = "call SlashButton.BossAttackCheck";

    /// <summary>
    /// The last state of the boss area's animator names the current pattern; names starting
    /// "BossBattle_" and "Right_" mark the two sides, as PatternsAlternateSidesAndNeverRepeatASide
    /// checks.
    /// </summary>
    static string Pattern() => Obj("BossArea").GetComponent<Animator>().LastState;

    /// <summary>
    /// Counts the life objects BossLife0 to BossLife4 that still exist: 5 at the start, 4 after the
    /// first hit, 0 after the fifth.
    /// </summary>
    static int Lives() => Enumerable.Range(0, 5).Count(i => Obj("BossLife" + i) != null);

    /// <summary>
    /// Puts the press between SlashButtonOn and SlashButtonOff so the strike lands; the closing
    /// wait of 1 s lets the next pattern start before anything reads Pattern or Lives.
    /// </summary>
    static void Hit()
    {
        Do(Approach);
        Do(Press);
        Do(Strike);
        Do("wait 1");
    }

    /// <summary>
    /// The first 3 s cover the intro (the banner is up at 2.3 s, and the zoom is done at 3 s); five
    /// hits use up all five lives; the last 3 s let the epilogue appear.
    /// </summary>
    static void Win()
    {
        Start("Boss");
        Do("wait 3");
        for (int i = 0; i < 5; i++)
            Hit();
        Do("wait 3");
    }

    [Fact]
    public void DuelZoomsInAlternatesAndFiveHitsWin()
    {
        Start("Boss");
        // Before the intro ends the camera is wide (100); three seconds later it has zoomed to
        // 1.9.
        Assert.Equal(100, Obj("MainCamera").GetComponent<Camera>().orthographicSize);
        Do("wait 2.3");
        Assert.NotNull(Obj("BattleStartGUI"));
        Do("wait 0.7");
        Assert.Equal(1.9f, Obj("MainCamera").GetComponent<Camera>().orthographicSize);
        Assert.Null(Obj("BattleStartGUI"));
        Assert.NotNull(Obj("TopGUI"));
        Assert.StartsWith("BossBattle_", Pattern());

        Do(Approach);
        // The button appears at one of the positions listed in BossBattle.SlashBtnPos.
        Assert.Contains(Obj("SlashButton").transform.localPosition, Obj("BossBattle").GetComponent<BossBattle>().SlashBtnPos);
        Do(Press);
        Assert.Null(Obj("SlashButton"));
        Assert.Equal("Ilsum", Obj("Hero").GetComponent<Animator>().LastState);
        Do(Strike);
        Assert.Equal("Hit", Obj("Boss").GetComponent<Animator>().LastState);
        Do("wait 1");
        Assert.Equal(4, Lives());
        Assert.StartsWith("Right_", Pattern());
        // Starts at 1 because the first hit was done by hand above; four more make five.
        for (int i = 1; i < 5; i++)
            Hit();
        Assert.Equal("Death", Obj("Boss").GetComponent<Animator>().LastState);
        Assert.Null(Obj("Epilogue"));
        Do("wait 3");
        Assert.NotNull(Obj("Epilogue"));
        Assert.Equal(0, Lives());
        Assert.Null(Obj("GameOverGUI"));
    }

    [Fact]
    public void RewardOfThemeZeroUnlocksTheHeroAndOpensThemeOne()
    {
        // Set before Start so the scene reads them: 250 gold plus the 5000 reward gives the 5250
        // checked below.
        PlayerPrefs.SetInt("GoldCount", 250);
        PlayerPrefs.SetInt("MNCount", 40);
        Win();
        Assert.Equal("MIVOLOR X5", Obj("IlsumInfoText").GetComponent<Text>().text);
        Assert.Equal(5250, PlayerPrefs.GetInt("GoldCount"));
        // After a further 3 s the unlock screen replaces the gold screen.
        Do("wait 3");
        Assert.Equal("RONIN UNLOCKED!", Obj("HeroNameText").GetComponent<Text>().text);
        Assert.Null(Obj("GoldGetGUI"));
        // Theme 0 pays into GoldCount only, so MNCount stays at 40.
        Assert.Equal(40, PlayerPrefs.GetInt("MNCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("OpenTheme_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Theme1StageClear_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("InfinityOpen_0"));
        Assert.Equal(1, PlayerPrefs.GetInt("BossClear_0"));
        Assert.Equal(5250, PlayerPrefs.GetInt("GoldCount")); // paid once for the one opening
        Assert.NotNull(Obj("MainMenuButton"));
        Do("call BossGUI.MainLobby", "wait 0.1");
        Assert.Equal("MainLobby2", Host.SceneName);
    }

    [Fact]
    public void RewardOfOtherThemesPaysItsGold()
    {
        // Theme number 2 opens theme 3 and writes its flags with index 2, as the keys below show.
        PlayerPrefs.SetInt("CurrentThemeNo", 2);
        PlayerPrefs.SetInt("MNCount", 40);
        Win();
        Do("wait 4");
        Assert.Null(Obj("HeroGet"));
        Assert.Equal("5000", Obj("GetGoldText").GetComponent<Text>().text);
        // Here the 5000 goes to MNCount: 40 + 5000 = 5040, and GoldCount is not checked.
        Assert.Equal(5040, PlayerPrefs.GetInt("MNCount"));
        Assert.Equal("X 5040", Obj("MnCountText").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("OpenTheme_3"));
        Assert.Equal(1, PlayerPrefs.GetInt("Theme3StageClear_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("InfinityOpen_2"));
        Assert.Equal(1, PlayerPrefs.GetInt("BossClear_2"));
        Assert.Equal(0, PlayerPrefs.GetInt("OpenTheme_1"));
        // NextButton leads to "MainLobby", while BossGUI's MainLobby in the theme-0 test leads to
        // "MainLobby2".
        Do("call NextButton.MainLobby", "wait 0.1");
        Assert.Equal("MainLobby", Host.SceneName);
    }

    [Fact]
    public void NoPressBeforeJudgeLosesAndALatePressDoesNotSave()
    {
        Start("Boss");
        Do("wait 3");
        Do(Approach);
        // Removing the button before any press means the strike that follows is judged a miss.
        Do("call BossBattle.SlashButtonOff");
        Assert.Null(Obj("SlashButton"));
        Do(Strike);
        Assert.Equal("Attack", Obj("Boss").GetComponent<Animator>().LastState);
        Assert.Equal("Death", Obj("Hero").GetComponent<Animator>().LastState);
        // A press after the judge must not undo the loss; the game-over screen is up 3.5 s later.
        Do(Press, "wait 3.5");
        Assert.NotNull(Obj("GameOverGUI"));
        Assert.Null(Obj("BossLifes"));
        Assert.Null(Obj("Epilogue"));
        // The 0.1 s wait lets the host switch to the scene that LoadScene only recorded.
        Do("call BossGUI.Restart", "wait 0.1");
        Assert.Equal("Boss", Host.SceneName);
        Do("wait 3", "call BossGUI.MainLobby", "wait 0.1");
        Assert.Equal("MainLobby2", Host.SceneName);
    }

    [Fact]
    public void PatternsAlternateSidesAndNeverRepeatASide()
    {
        Start("Boss");
        Do("wait 3");
        // The first pattern, before any hit.
        var seen = new System.Collections.Generic.List<string> { Pattern() };
        for (int i = 1; i < 5; i++)
        {
            Hit();
            seen.Add(Pattern());
            // Odd hits give a "Right_" pattern and even ones a "BossBattle_" pattern: i = 1 gives
            // Right_, i = 2 gives BossBattle_.
            Assert.StartsWith(i % 2 == 1 ? "Right_" : "BossBattle_", seen[i]);
        }
        Assert.StartsWith("BossBattle_", seen[0]);
        // Two patterns on the same side, one exchange apart, must differ.
        Assert.NotEqual(seen[0], seen[2]);
        Assert.NotEqual(seen[2], seen[4]);
        Assert.NotEqual(seen[1], seen[3]);
    }
}
