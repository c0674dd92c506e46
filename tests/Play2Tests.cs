/*
 * Scene tests for Play2, the stage-play scene. Each test sets theme and stage, starts the scene,
 * then swipes, moves map pieces, waits or calls members. It checks the hero, the time bar, mission
 * texts, ad log lines and saved PlayerPrefs. Aligned swipes judge PERFECT, add kills and fever
 * marks and move to the next area; misaligned ones cost time, and running out leads to the
 * continue and game-over paths. Some tests skip play and set MivolorDataCheck fields directly
 * before calling its star or mission checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Play2. A stage other than 1 gives play at about 6 s; a slash and its next area take about 6 s.
public class Play2Tests : SceneTest
{
    /// <summary>
    /// Theme and stage are written straight to PlayerPrefs before Start, so the scene picks them up
    /// when it loads.
    /// </summary>
    static void Play(int theme, int stage)
    {
        PlayerPrefs.SetInt("CurrentThemeNo", theme);
        PlayerPrefs.SetInt("StageNo", stage);
        Start("Play2");
    }

    static bool Shown(string name) => Obj(name) != null;
    static MivolorDataCheck Data => MivolorDataCheck.Instance;
    bool Logged(string line) => Log.Contains(line);

    // Two slashes with a piece out of line cost about 30 s of the 30 s bar; the bar then runs out.
    static void FailTwiceAndRunOut()
    {
        // Each move shifts one piece out of line before its swipe, and the six-second waits let
        // each slash and area change finish before the next step.
        Do("wait 6.5", "move Map0_3 3 1", "swipe", "wait 6", "move Map1_2 2 -1", "swipe", "wait 13");
    }

    [Fact]
    public void RoundPerfectThenFail()
    {
        // Stage 1 opens the slash tutorial on the first swipe.
        Play(0, 1);
        Do("wait 1");
        Assert.Equal("Stage1 - 1", Text("StageText"));
        Do("wait 4", "swipe");
        Assert.True(Shown("TutorialBox0"));
        Assert.Equal("MISSION: MIVOLOR X 3", MissionDataCheck.Instance.MissionInfoText.text);
        Assert.Equal(0, Hero2.Instance.AreaNo);

        // Once the tutorial closes, an aligned swipe judges PERFECT. The hit adds 20 seconds,
        // kills 5, lights one fever mark and counts as one of the three perfects the mission
        // needs.
        Do("call GM2.TutorialClose", "wait 1.5", "swipe", "wait 0.6");
        Assert.Equal("PERFECT", Text("JudgeText"));
        Do("wait 2.5");
        Assert.Equal("+ 20", Text("LimitTimeBonus"));
        Do("wait 2.9");
        Assert.Equal(1, Hero2.Instance.AreaNo);
        Assert.Equal(5, Data.CurrentKill);
        Assert.True(Shown("FeverMark0"));
        Assert.Equal("MISSION: MIVOLOR X 3(1/3)", Text("MissionText"));
        Assert.Equal("ROUND 2", Text("RoundText"));

        // Time is taken before the misaligned slash: the fail costs more than 12 seconds, clears
        // the fever mark and does not count toward the mission.
        float time = Hero2.Instance.LimitTime;
        Do("move Map1_3 3 1", "swipe", "wait 1.5");
        Assert.Equal("Attack", Obj("HeroSprite").GetComponent<Animator>().LastState);
        Assert.True(Shown("TutorialBox1"));
        Do("wait 4.5");
        Assert.Equal(2, Hero2.Instance.AreaNo);
        Assert.Equal(5, Data.CurrentKill);
        Assert.True(Hero2.Instance.LimitTime < time - 12);
        Assert.False(Shown("FeverMark0"));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstAttack"));
        Assert.Equal("MISSION: MIVOLOR X 3(1/3)", Text("MissionText"));
        Assert.False(GM2.Instance.IsCleared);

        // The attack tutorial is shown once: the next hit goes without it.
        Do("move Map2_3 3 1", "swipe", "wait 1.5");
        Assert.Equal("Attack", Obj("HeroSprite").GetComponent<Animator>().LastState);
        Assert.False(Shown("TutorialBox1"));
    }

    [Fact]
    public void TimeDrainsWarnsAndRunsOut()
    {
        // Stage 2 has a round timer, and the bar and round text drain together: about 1 bar unit
        // and 2 counter seconds over a 2 s wait.
        Play(0, 2);
        Do("wait 6.5");
        Slider bar = Obj("LimitTimeBar").GetComponent<Slider>();
        float start = bar.value;
        int round = int.Parse(Text("RoundTimeText"));
        Assert.True(Shown("StarOn2"));
        Do("wait 2");
        Assert.InRange(start - bar.value, 0.9f, 1.1f);
        Assert.Equal(round - 2, int.Parse(Text("RoundTimeText")));

        // Two fails leave 0 to 9 seconds, in the caution range, so the gauge takes one of the
        // Caution colours after the first.
        Do("move Map0_3 3 1", "swipe", "wait 6", "move Map1_2 2 -1", "swipe", "wait 6.5");
        Assert.InRange(Hero2.Instance.LimitTime, 0, 9);
        Assert.Contains(Obj("TimeGauge").GetComponent<Image>().color, Obj("TimeBar").GetComponent<Limitime>().Caution.Skip(1));
        Do("wait 6.5");
        // Running out kills the hero, pauses time and offers a continue.
        Assert.True(Hero2.Instance.IsDie);
        Assert.Equal("Die3", Obj("HeroSprite").GetComponent<Animator>().LastState);
        Assert.True(Data.TimePause);
        Assert.True(Shown("ContinueGUI"));
    }

    [Fact]
    public void ThreePerfectsOpenTheSuperSlash()
    {
        Play(0, 4);
        // Each aligned swipe is a perfect; three of them light all the marks and FeverKi.
        Do("wait 6.5", "swipe", "wait 6", "swipe", "wait 6", "swipe", "wait 3");
        Assert.True(Shown("FeverMark0") && Shown("FeverMark1") && Shown("FeverMark2") && Shown("FeverKi"));
        Do("wait 3");
        Assert.True(Obj("NinjaIssnButtonGUI").GetComponent<Button>().interactable);
        Assert.False(Shown("FeverMark2"));

        // The super slash kills 15 at once, and stage 4's mission is one super slash, so the area
        // move that follows clears it.
        Do("call NinjaIssnButtonGUI.SuperMivolor", "wait 1");
        Assert.Equal("SUPER MIVOLOR", Text("JudgeText"));
        Assert.Equal(15, Data.CurrentKill);
        // The super slash clip's last event moves the hero on.
        Do("call Hero2.AreaAdd", "wait 4");
        // Kills go from 15 to 20 after AreaAdd, and the fever count resets to 0.
        Assert.Equal(20, Data.CurrentKill);
        Assert.Equal(1, Data.CurrentSuperMivolorCount);
        Assert.Equal(0, Hero2.Instance.FeverCount);
        Assert.True(GM2.Instance.IsCleared);
    }

    [Fact]
    public void ContinueAfterAdThenGameOverInterstitialAndRestart()
    {
        Play(0, 3);
        FailTwiceAndRunOut();
        // The rewarded ad revives the hero and counts one ad view.
        Do("call GM2.ContinuAds", "wait 3");
        Assert.True(Logged("[ad] rewardedVideo shown"));
        Assert.False(Shown("ContinueGUI"));
        Assert.False(Hero2.Instance.IsDie);
        Assert.Equal(3, Hero2.Instance.AreaNo);
        Assert.Equal(1, PlayerPrefs.GetInt("AdsViewCount"));

        // The second run-out goes to game over without another continue; with ADSPlayCount at 0
        // the interstitial shows and the count becomes 1.
        Do("wait 16");
        Assert.True(Shown("GameOverGUI"));
        Assert.False(Shown("ContinueGUI"));
        Assert.True(Logged("[ad] interstitial shown"));
        Assert.Equal(1, PlayerPrefs.GetInt("ADSPlayCount"));

        Do("call GameOverGUI.Restart", "wait 1");
        // Restart reloads Play2, so the scene log line appears twice and the area resets to 0.
        Assert.Equal(2, Log.Count(l => l == "[scene] Play2"));
        Assert.Equal(0, Hero2.Instance.AreaNo);
    }

    [Fact]
    public void MissionClearSavesStarsGoldAndGoesToNextStage()
    {
        // Stage 5 already had 2 stars, and 4 ad views were already counted.
        PlayerPrefs.SetInt("Theme0StarValue_5", 2);
        PlayerPrefs.SetInt("AdsViewCount", 4);
        Play(0, 5);
        Do("wait 6.5", "swipe", "wait 6", "swipe", "wait 6", "swipe", "wait 8");
        Assert.True(Shown("MissionClearGUI"));
        Do("wait 6");
        // The better result raises the stars to 3 and unlocks stage 6; the clear also pays 150
        // gold and brings up the unlock popup for ninja 8.
        Assert.Equal(3, PlayerPrefs.GetInt("Theme0StarValue_5"));
        Assert.Equal(1, PlayerPrefs.GetInt("Theme0StageClear_6"));
        Assert.Equal("150", Text("GoldText"));
        Assert.Equal(150, PlayerPrefs.GetInt("MNCount"));
        Assert.True(Shown("UnlockGUI"));
        Assert.Equal(8, Data.UnlockedNo);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedDone_8"));

        // NextStage moves to stage 6 within the same scene.
        Do("call UnlockGUI.Close", "wait 0.5", "call MissionClearGUI.NextStage", "wait 1.5");
        Assert.False(Shown("MissionClearGUI"));
        Assert.Equal(6, PlayerPrefs.GetInt("StageNo"));
        Assert.Equal(6, Data.StageNo);
    }

    [Fact]
    public void EndlessResultBestRoundGoldAndExp()
    {
        PlayerPrefs.SetInt("LastEXP", 19);
        // Stage 0 is the endless mode, so no round timer is shown.
        Play(1, 0);
        Do("wait 0.5");
        Assert.False(Shown("RoundTime"));
        // Four perfects, two fails, a continue and a second run-out lead to the result screen.
        Do("wait 6", "swipe", "wait 6", "swipe", "wait 6", "swipe", "wait 6", "swipe", "wait 6", "move Map4_3 3 1", "swipe",
            "wait 6", "move Map0_2 2 -1", "swipe", "wait 14", "call GM2.ContinuAds", "wait 21");
        Assert.True(Shown("ResultGUI"));
        int best = Data.CurrentGameRoundNo;
        Assert.Equal(best, PlayerPrefs.GetInt("BestStageClear_1"));
        Assert.True(Logged("[gpgs] score " + best + " to YOUR_LEADERBOARD_ID_1"));
        Assert.True(Shown("BestMarkGUI"));
        // Gold is 1 x (best - 2) x 50; a best round of 6 would give 200.
        Assert.Equal("" + 1 * (best - 2) * 50, Text("GoldText"));
        Assert.Equal(1 * (best - 2) * 50, PlayerPrefs.GetInt("MNCount"));

        // 4 Perfects x3 + 20 kills = 32 points: 1 reaches rank 1 (needExp 20), 30 rank 2, 1 is kept toward rank 3.
        Assert.Equal("E.X.P = 32", Text("ExpText"));
        Assert.Equal(2, PlayerPrefs.GetInt("NinjaLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("LastEXP"));
        Assert.Equal("GENIN 2", Text("GradeText"));
        Assert.Equal("1 / 40", Text("EXPCountText"));
        // Kills: 4 perfects x 5 = 20.
        Assert.Equal(20, PlayerPrefs.GetInt("TotalKill"));
    }

    [Fact]
    public void SlowItemAndPausePopup()
    {
        PlayerPrefs.SetInt("SlowCount", 1);
        Play(0, 2);
        // Escape does nothing during the intro.
        Do("wait 1", "key Escape");
        Assert.False(Shown("ExitGUI"));
        Do("wait 5.5", "call SlowButton.SlowStart", "wait 0.5");
        Assert.True(GM2.Instance.IsSlow);
        // The slow item sets timeScale to 0.3 and spends its one charge.
        Assert.Equal(0.3f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("SlowCount"));
        Slider slow = Obj("SlowSlider").GetComponent<Slider>();
        float point = slow.value;
        // Pausing brings timeScale to 0 and freezes the slow slider; closing the popup restores
        // the slow rate, not 1.
        Do("key Escape", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(point, slow.value);
        Do("call GM2.CloseExit", "wait 0.1");
        Assert.Equal(0.3f, Time.timeScale);
        float time = Hero2.Instance.LimitTime;
        Do("wait 1");
        // Under slow, the limit time loses only 0.02 to 0.04 per real second.
        Assert.InRange(time - Hero2.Instance.LimitTime, 0.02f, 0.04f);
        Do("wait 3");
        Assert.False(GM2.Instance.IsSlow);
        Assert.Equal(1f, Time.timeScale);

        Do("key Escape");
        Assert.True(Shown("ExitGUI"));
        Assert.Equal(0f, Time.timeScale);
        time = Hero2.Instance.LimitTime;
        // While the exit popup is open, a swipe neither slashes nor moves the clock.
        Do("swipe", "wait 1");
        Assert.Equal(time, Hero2.Instance.LimitTime);
        Assert.True(GM2.Instance.Available);    // no slash under the popup
        Do("call GM2.CloseExit");
        Assert.False(Shown("ExitGUI"));
        Assert.Equal(1f, Time.timeScale);

        // The pause step opens the same exit popup.
        Do("pause");
        Assert.True(Shown("ExitGUI"));
    }

    [Fact]
    public void FeverStartsFromTheNinjasPerfectBonus()
    {
        // Hero 10 starts with 2 fever marks, so one perfect reaches the super slash.
        PlayerPrefs.SetInt("HeroNo", 10);
        Play(0, 2);
        Do("wait 6.5");
        Assert.Equal(2, Hero2.Instance.FeverCount);
        Assert.True(Shown("FeverMark1"));
        Do("swipe", "wait 6");
        Assert.True(Hero2.Instance._IsSuperMivolorOn);
        Assert.True(Shown("NinjaIssnButtonGUI"));
    }

    [Fact]
    public void StarsFollowClearTimeAndOnlyABetterResultIsKept()
    {
        Play(0, 1);
        Do("wait 0.5");
        // Stage 1: RoundTime 70, stars at 24 / 36 / 48 seconds (+1).
        int Stars(float elapsed) { Data.ClearTime = 70 - elapsed; Data.StarGet(); return Data.CurrentStarGet; }
        Assert.Equal(3, Stars(20));
        Assert.Equal(2, Stars(30));
        Assert.Equal(1, Stars(45));
        // Exactly at the three-star limit (+1), and past the one-star limit: no star is kept from before.
        Assert.Equal(3, Stars(25));
        Assert.Equal(0, Stars(50));

        // A 1-star result (45 s) does not overwrite the saved 2 stars, but stage 2 is still
        // unlocked.
        PlayerPrefs.SetInt("Theme0StarValue_1", 2);
        Data.ClearTime = 70 - 45;
        Data.MissionSaveData();
        Assert.Equal(2, PlayerPrefs.GetInt("Theme0StarValue_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Theme0StageClear_2"));
    }

    [Theory]
    [InlineData(0, 0, false, true, 1)]
    [InlineData(1, 0, false, false, 2)]
    [InlineData(3, 0, false, true, 5)]
    [InlineData(7, 0, false, true, 8)]
    [InlineData(0, 1, true, false, 1)]
    public void InterstitialAfterFirstAndEveryFourthRunEnd(int count, int noAds, bool bannerGone, bool shown, int saved)
    {
        // Counts 0, 3 and 7 show the interstitial and count 1 does not. The no-ads flag removes
        // the banner and shows no interstitial. The saved column is the count after the run.
        PlayerPrefs.SetInt("ADSPlayCount", count);
        PlayerPrefs.SetInt("rhkdrhwprj", noAds);
        Play(0, 2);
        Do("wait 1");
        // Unity's bool conversion makes !Obj true once the banner object is gone, and the last
        // banner log line must agree.
        Assert.Equal(bannerGone, !Obj("Admob"));
        Assert.Equal(bannerGone, Log.Last(l => l.StartsWith("[ad] banner")) == "[ad] banner removed");
        GM2.Instance.GameOver(0);
        Do("wait 1");
        Assert.Equal(shown, Logged("[ad] interstitial shown"));
        Assert.Equal(saved, PlayerPrefs.GetInt("ADSPlayCount"));
        Assert.True(Shown("GameOverGUI"));
    }

    [Theory]
    [InlineData(1, "MISSION: MIVOLOR X 3(3/3)", true)]
    [InlineData(2, "MISSION: 15 KILLS UP(15/15)", true)]
    [InlineData(3, "MISSION: 4 ROUND CLEAR(2/4)", false)]
    [InlineData(4, "MISSION: SUPER MIVOLOR X1(0/1)", false)]
    [InlineData(0, "CHALLANGE YOUR BEST!", false)]
    public void MissionTypesCountTheirOwnProgress(int stage, string text, bool cleared)
    {
        Play(0, stage);
        Do("wait 0.5");
        // The counters are set directly: 3 perfects, 15 kills and round 3, which counts as 2
        // rounds cleared in the 4-round mission.
        Data.CurrentPerfectCount = 3;
        Data.CurrentKill = 15;
        Data.CurrentGameRoundNo = 3;
        MissionDataCheck.Instance.MissionClearCheck();
        Assert.Equal(text, Text("MissionText"));
        Assert.Equal(cleared, GM2.Instance.IsCleared);
        // IsMuhan holds only for stage 0.
        Assert.Equal(stage == 0, GM2.Instance.IsMuhan);
    }
}
