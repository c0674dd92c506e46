/*
 * Drives the Play scene with command strings and checks the GM and Hero singletons, on-screen
 * texts and saved PlayerPrefs. Each test starts the scene, waits 4.2 s, and then slashes, moves
 * pieces or calls methods by object and method name. The helpers clear an area, force a missed
 * slash, or skip to the stage's end. Prefs set before Start choose the stage and seed saved
 * counters, and the base class clears the prefs file before every test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : SceneTest
{
    // The area the hero stands in: MapControl puts the hero on that area's hero point.
    static string Area() => Hero.Instance.transform.parent.parent.name;

    // A slash over the five enemies in line, then the area clip's event that takes the hero on.
    static void ClearArea()
    {
        // The 3.6 s wait lets the slash and its time bonus finish. The 5.5 s wait after the area
        // event lets the hero reach the next area.
        Do("call SlashButton.Slash", "wait 3.6", "call " + Area() + ".AreaNo", "wait 5.5");
    }

    // One piece of the hero's area moved out of line, then a slash: fewer than five in the zone.
    static void FailSlash()
    {
        Do("move " + Area() + "_Map2 0 2", "call SlashButton.Slash", "wait 3");
    }

    // The stage's end without playing its five areas: the hero past area 5 with the clock stopped (as after
    // the last slash), then GM's next-area step.
    static void ClearAt(float limitTime, int stars)
    {
        Start("Play");
        Do("wait 4.2");
        Hero.Instance.AreaNo = 6;
        GM.Instance.LimitTime = limitTime;
        GM.Instance.IsPlayTime = false;
        GM.Instance.StarGradeValue = stars;
        // The 11 s wait covers the stage-clear sequence, so the score, gold and mission texts are
        // final when the caller asserts.
        Do("call GM.NextArea", "wait 11");
    }

    [Fact]
    public void SlashInLineClearsTheArea()
    {
        Start("Play");
        Do("wait 4.2");
        Assert.NotNull(Obj("BottomButtons"));
        float start = GM.Instance.LimitTime;
        Assert.InRange(start, 59.8f, 59.9f);

        Do("call SlashButton.Slash", "wait 3.6");
        Assert.Equal(1, Hero.Instance.CurrentIlSumCombo);
        Assert.Equal("1", Text("IlSumComboText"));
        // The clock runs on while the zone is open (0.5 s), then stops; the success adds 3 s.
        Assert.InRange(GM.Instance.LimitTime, start + 2.45f, start + 2.55f);
        Assert.Equal("JocjaMap0", Area());

        Do("call JocjaMap0.AreaNo", "wait 5.5");
        // Hero AreaNo counts from 1, so clearing the first area moves it to 2.
        Assert.Equal(2, Hero.Instance.AreaNo);
        Assert.Equal("JocjaMap1", Area());
        Assert.Null(Obj("JocjaMap0_Enemy0"));
        Assert.Equal(5, PlayerPrefs.GetInt("TotalKill"));
        Assert.NotNull(Obj("MapIlSumCheck1"));
        // The bottom buttons are back once the hero stands in the next area.
        Assert.NotNull(Obj("BottomButtons"));
    }

    [Fact]
    public void FiveAreasClearTheStageAndItsRewardsAreSaved()
    {
        // Starting from 9, the run's five slashes reach 14. That shows the mission as claimable
        // ("GET 100G"), and after the claim it reads 14/20.
        PlayerPrefs.SetInt("TotalIlSum", 9);
        Start("Play");
        Do("wait 4.2");
        for (int i = 0; i < 5; i++)
            ClearArea();
        // This wait lets the stage-clear sequence that follows the fifth area finish.
        Do("wait 10");

        Assert.Equal("STAGE 1  CLEAR !", Text("CurrentStageText"));
        // The score is the time left × 700, truncated to an int.
        int score = (int)(GM.Instance.LimitTime * 700);
        Assert.Equal(score.ToString(), Text("CurrentScoreText"));
        Assert.Equal(score, PlayerPrefs.GetInt("BestScore_1"));
        Assert.NotNull(Obj("BestScoreMarkGUI"));
        // Integer division first: a score of 14000 gives 280, and stage 1's factor of 1.1 makes
        // 308.
        int gold = (int)(score / 50 * 1.1f);
        Assert.Equal(gold, PlayerPrefs.GetInt("GoldCount"));
        // Stage 1 has five Jocja areas; MapControl makes three of them golden, and each golden hit adds a grade.
        Assert.Equal(3, GM.Instance.StarGradeValue);
        Assert.NotNull(Obj("StarGrde2"));
        Assert.Equal(3, PlayerPrefs.GetInt("StarGrade_1"));
        Assert.Equal(3, PlayerPrefs.GetInt("MNCount"));
        // A clear saves the next stage number and marks that stage as cleared.
        Assert.Equal(2, PlayerPrefs.GetInt("StageNo"));
        Assert.Equal(1, PlayerPrefs.GetInt("StageClear_2"));
        // Five enemies in each of five areas make 25 kills.
        Assert.Equal(25, PlayerPrefs.GetInt("TotalKill"));
        // Five successful slashes in a row make a combo of 5.
        Assert.Equal(5, PlayerPrefs.GetInt("CurrentIlSumCombo"));

        Assert.Equal("1/5", Text("PlayTimeMissionText"));
        Assert.Equal("25/50", Text("TotalKillMissionText"));
        Assert.Equal("GET 100G", Text("TotalMivolorMissionText"));
        Do("call TotalMivolorButton.GetTotalMivolorMissionClearGold", "wait 5");
        Assert.Equal(gold + 100, PlayerPrefs.GetInt("GoldCount"));
        Assert.Equal(302, PlayerPrefs.GetInt("_nextTotalMivolorMissionNo"));
        Assert.Equal("14/20", Text("TotalMivolorMissionText"));

        // Reloading Play picks up the saved StageNo of 2.
        Do("call SceneMove.Goto Play", "wait 1");
        Assert.Equal(2, GM.Instance.StageNo);
    }

    [Fact]
    public void OnlyExactlyFiveInTheZoneCountsMoreDoesNothing()
    {
        Start("Play");
        Do("wait 4.2");
        // With the counter already at 1, the slash counts six instead of five. It is neither a
        // success (combo stays 0) nor a miss (lives stay 3), and the counter is reset.
        Hero.Instance.IlSumCount = 1;
        Do("call SlashButton.Slash", "wait 3");
        Assert.Equal(3, Hero.Instance.LifeValue);
        Assert.Equal(0, Hero.Instance.CurrentIlSumCombo);
        Assert.False(Hero.Instance.IsIlSum);
        Assert.Equal(0, Hero.Instance.IlSumCount);
        Assert.Null(Obj("BottomButtons"));
    }

    [Fact]
    public void LivesSwitchHeroesThenContinueByAdOrGameOver()
    {
        Start("Play");
        Do("wait 4.2");
        FailSlash();
        // Each miss costs a life and switches the hero. The expected hero numbers are 1, then 3.
        Assert.Equal(1, Hero.Instance.HeroNo);
        FailSlash();
        Assert.Equal(3, Hero.Instance.HeroNo);
        Assert.Equal("Loose", Obj("LifeOn1").GetComponent<Animator>().LastState);
        // The third miss empties the lives, stops the clock and opens the continue offer.
        FailSlash();
        Assert.Equal(0, Hero.Instance.LifeValue);
        Assert.NotNull(Obj("ContinueGUI"));
        Assert.False(GM.Instance.IsPlayTime);

        // A continue by ad gives back one life, counts one ad view and restarts the clock.
        Do("call GM.ContinuAds", "wait 0.5");
        Assert.Null(Obj("ContinueGUI"));
        Assert.Equal(1, Hero.Instance.LifeValue);
        Assert.Equal(1, PlayerPrefs.GetInt("AdsViewCount"));
        Assert.True(GM.Instance.IsPlayTime);

        // A continue is offered once: the next end is the game over.
        FailSlash();
        Assert.Null(Obj("ContinueGUI"));
        Assert.NotNull(Obj("GameOverGUI"));
        Assert.True(GM.Instance.IsGameOver);
    }

    [Fact]
    public void CountdownReadsTheStageRowDrainsPerFrameSlowerWithSlowAndTimesOut()
    {
        // Stage 10 reads its row, which starts the time bar at 57.3.
        PlayerPrefs.SetInt("StageNo", 10);
        Start("Play");
        Assert.Equal(57.3f, GM.Instance.LimitTimeBar.maxValue, 3);
        Do("wait 4.2");
        float t = GM.Instance.LimitTime;
        Do("wait 1");
        // A waited second runs 30 frames, each draining 0.033, so 0.99 s is lost.
        Assert.Equal(t - 30 * 0.033f, GM.Instance.LimitTime, 3);
        // Nothing in this scene sets IsSlow (the Slow item writes GM2's); the countdown's slow rate.
        GM.Instance.IsSlow = true;
        Do("wait 1");
        // The slow rate drains 0.01 per frame, so the second second costs only 30 × 0.01 = 0.3.
        Assert.Equal(t - 30 * 0.033f - 30 * 0.01f, GM.Instance.LimitTime, 3);

        GM.Instance.IsSlow = false;
        GM.Instance.LimitTime = 0.1f;
        Do("wait 0.5");
        Assert.Equal("0", Text("LimitTimeText"));
        Assert.Null(Obj("ContinueGUI"));
        // The clock shows 0 first, and the continue offer appears only after a further delay.
        Do("wait 0.5");
        Assert.NotNull(Obj("ContinueGUI"));
        Assert.Equal(1, GM.Instance.ContinueNo);
        Do("call GM.ContinuAds", "wait 0.1");
        // Continuing after a timeout restores 15 s, less the ~0.1 s drained during the 0.1 s wait.
        // Lives are untouched, because the timeout took none.
        Assert.InRange(GM.Instance.LimitTime, 14.8f, 15f);
        Assert.Equal(3, Hero.Instance.LifeValue);
    }

    [Fact]
    public void StaminaAtZeroEndsTheRun()
    {
        Start("Play");
        Do("wait 4.2", "call GM.StaminaBonus 20");
        Assert.Equal("+20", Text("StaminaBonusText"));
        // The stamina starts at 100, so a +20 bonus gives 120.
        Assert.Equal(120, Hero.Instance.CurrentStaminaValue);
        // Taking all 120 brings stamina to 0, which ends the run.
        Do("call GM.StaminaBonus -120");
        Assert.NotNull(Obj("GameOverGUI"));
        Assert.False(GM.Instance.IsGameStart);
        Assert.Equal(0, Obj("StaminaSlider").GetComponent<Slider>().value);
    }

    [Fact]
    public void StageClearKeepsTheBestScorePaysTheStageBonusAndPots()
    {
        PlayerPrefs.SetInt("StageNo", 10);
        PlayerPrefs.SetInt("BestScore_10", 20000);
        PlayerPrefs.SetInt("StarGrade_10", 2);
        PlayerPrefs.SetInt("MNCount", 4);
        ClearAt(20, 1);
        // The score is 20 × 700 = 14000, below the saved 20000, so the best score and its mark
        // stay unchanged.
        Assert.Equal("14000", Text("CurrentScoreText"));
        Assert.Equal(20000, PlayerPrefs.GetInt("BestScore_10"));
        Assert.Null(Obj("BestScoreMarkGUI"));
        // 14000 / 50 = 280, and stage 10 doubles it to 560.
        Assert.Equal("560", Text("GoldBonusText"));
        Assert.Equal(560, PlayerPrefs.GetInt("GoldCount"));
        // A run grade of 1, below the saved 2, leaves both the saved grade and MNCount as preset.
        Assert.Equal(4, PlayerPrefs.GetInt("MNCount"));
        Assert.Equal(2, PlayerPrefs.GetInt("StarGrade_10"));
        Assert.Equal(11, PlayerPrefs.GetInt("StageNo"));

        // The pot clip: one pot a star grade, the bonus pot, then the gold of the pots.
        Do("call PotBonus.PotOn", "wait 1.3");
        Assert.NotNull(Obj("Pot0"));
        // One star grade gives a single pot. Pot1 appears only after the bonus pot is taken.
        Assert.Null(Obj("Pot1"));
        Do("call PotBonus.YesBonusPot", "wait 1", "call PotBonus.PotBroken", "call PotBonus.BonusCheck");
        Assert.NotNull(Obj("Pot1"));
        Assert.Equal("200", Text("GetGoldText"));
        Do("call PotBonus.AfterBonus", "wait 4");
        // The 560 from the clear plus the pots' 200 make 760.
        Assert.Equal(760, PlayerPrefs.GetInt("GoldCount"));
    }

    [Fact]
    public void StageClearMissionsTurnClaimableAndTheSlashLevelButtonFollowsGold()
    {
        PlayerPrefs.SetInt("StageNo", 5);
        PlayerPrefs.SetInt("TotalPlayCount", 4);
        PlayerPrefs.SetInt("BestIlSumCombo", 2);
        PlayerPrefs.SetInt("_nextTotalKillMissionNo", 211);
        PlayerPrefs.SetInt("GoldCount", 4800);
        // The score is 70 × 700 = 49000, and 49000 / 50 = 980. Stage 5 applies a factor of 1.5,
        // giving 1470 gold.
        ClearAt(70, 0);
        Assert.Equal(4800 + 1470, PlayerPrefs.GetInt("GoldCount"));
        Assert.Equal("6270", Text("GoldCountText"));

        // The preset 4 plays plus this one reach 5, so the play-count reward is claimable. After
        // the claim, the mission shows 5/10.
        Assert.Equal("GET 100G", Text("PlayTimeMissionText"));
        Assert.True(Obj("PlayTimeButton").GetComponent<Button>().interactable);
        Assert.NotNull(Obj("StageClearItem"));
        Assert.NotNull(Obj("BestMivolorComboItem"));
        // Kill mission 211 is shown as finished, with its button disabled.
        Assert.Equal("All CLEAR!", Text("TotalKillMissionText"));
        Assert.False(Obj("TotalKillButton").GetComponent<Button>().interactable);

        Do("call PlayTimeButton.GetPlayTimeMissionGold", "call StageClearButton.GetStageClearItem", "wait 5");
        Assert.Equal(6270 + 100, PlayerPrefs.GetInt("GoldCount"));
        Assert.Equal("5/10", Text("PlayTimeMissionText"));
        Assert.False(Obj("PlayTimeButton").GetComponent<Button>().interactable);
        Assert.Equal(102, PlayerPrefs.GetInt("_nextStageClearMissionNo"));
        Assert.Null(Obj("StageClearItem"));

        Assert.Equal("LV. 5000", Text("LevelUpValueText"));
        Assert.True(Obj("MivolorButton").GetComponent<Button>().interactable);
        Do("call MivolorButton.LevelupButton");
        Assert.Equal("LV. 10000", Text("LevelUpValueText"));
        Assert.False(Obj("MivolorButton").GetComponent<Button>().interactable);
        // The level-up costs 5000 of the 6370, leaving 1370. That is below the next price of
        // 10000, so the button turns off.
        Assert.Equal(1370, PlayerPrefs.GetInt("GoldCount"));
        Assert.Equal("1370", Text("GoldCountText"));
        Assert.Equal(2, PlayerPrefs.GetInt("MivolorLevel"));
    }

    [Fact]
    public void ABestComboSetInThisRunShowsOnTheMissionPanel()
    {
        Start("Play");
        Do("wait 4.2");
        // One cleared area sets a combo of 1. The miss breaks it, and the stage then ends with 1
        // as the run's best against the next goal of 2.
        ClearArea();
        FailSlash();
        Hero.Instance.AreaNo = 6;
        GM.Instance.IsPlayTime = false;
        Do("call GM.NextArea", "wait 11");
        Assert.Equal("1/2", Text("BestMivolorComboMissionText"));
    }
}
