/*
 * Scene tests for the older MainLobby scene: mission payouts and their tiers, the ticket-gated
 * boss event, and the stage grid built from StageItems rows in an infinity scroll view. Tests seed
 * PlayerPrefs, start the scene and act through Do calls, or through direct Reload calls on a row.
 * They then check texts, button states and saved values.
 */
using RenbeVik.InfinityScrollView;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainLobbyTests : SceneTest
{
    /// <summary>
    /// Shorthand for the Button on a named object, used for both interactable and fill checks.
    /// </summary>
    static Button Btn(string name) => Obj(name).GetComponent<Button>();

    [Fact]
    public void OldLobbyPaysMissionsOpensTheBossEventAndStartsAStage()
    {
        // 5 plays meet the first play-time goal and a sum of 10 meets the first item-sum goal;
        // stage 2 is cleared with 2 stars.
        Prefs(("GoldCount", 500), ("TotalPlayCount", 5), ("TotalIlSum", 10), ("StageClear_2", 1), ("StarGrade_2", 2));
        Start("MainLobby");
        Do("wait 2", "call MainLobby.OpenMissionGUI");
        Assert.Equal("500G", Text("GoldCountText"));
        Assert.Equal("GET 100G", Text("PlayTimeMissionText"));
        Assert.True(Btn("PlayTimeButton").interactable);

        // The play-time claim adds 100 gold (500 to 600) and moves its goal to 10; the item-sum
        // claim pays a ticket instead of gold.
        Do("call PlayTimeButton.GetPlayTimeMissionGold", "call TotalMivolorButton.GetTotalMivolorItem");
        Assert.Equal("600G", Text("GoldCountText"));
        Assert.Equal("5/10", Text("PlayTimeMissionText"));
        Assert.False(Btn("PlayTimeButton").interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("TicketCount"));

        // GoEvent spends the ticket just earned, bringing TicketCount back to 0.
        Do("call MainLobby.CloseMissionGUI", "call MainLobby.OpenEventGUI", "call MainLobby.GoEvent");
        Assert.NotNull(Obj("EventBattleOpenGUI"));
        Assert.Equal(0, PlayerPrefs.GetInt("TicketCount"));
        Do("wait 1.5");
        Assert.Equal("GoEvent", Obj("BackGround").GetComponent<Animator>().LastState);
        Do("call BackGround.HeroJump", "call BackGround.GotoBoss", "wait 1");
        Assert.Equal("Boss", Host.SceneName);

        // A fresh start keeps the 600 gold; row 0 slot 2 is stage 2, and clicking it loads Play
        // with StageNo 2.
        Start("MainLobby");
        Do("wait 2");
        Assert.Equal("600G", Text("GoldCountText"));
        Assert.Equal("2", Obj("StageItems0").GetComponent<StageItems>().StageNotext2.text);
        Do("call StageItems0.OnClick2", "wait 1");
        Assert.Equal("Play", Host.SceneName);
        Assert.Equal(2, PlayerPrefs.GetInt("StageNo"));
    }

    [Fact]
    public void WithoutATicketTheEventShowsNoMoreItem()
    {
        Start("MainLobby");
        // With no ticket the event stops at NoMoreItemGUI, and the background animator is never
        // played.
        Do("wait 2", "call MainLobby.OpenEventGUI", "call MainLobby.GoEvent", "wait 2");
        Assert.NotNull(Obj("NoMoreItemGUI"));
        Assert.Null(Obj("EventBattlePopUpGUI"));
        Assert.Null(Obj("BackGround").GetComponent<Animator>().LastState);
        Do("call MainLobby.CloseNoMoreItemGUI");
        Assert.Null(Obj("NoMoreItemGUI"));
    }

    [Fact]
    public void EachMissionBandStartsAtItsFirstTierAndWaitsForItsGoal()
    {
        Prefs(("TotalPlayCount", 3), ("StageNo", 4), ("TotalKill", 25), ("TotalIlSum", 9), ("BestIlSumCombo", 1));
        Start("MainLobby");
        Do("call MainLobby.OpenMissionGUI");
        // Goals of ids 1, 101, 201, 301 and 401; nothing met, so no button takes a press.
        string[] texts = { "3/5", "4/5", "25/50", "9/10", "1/2" };
        string[] names = { "PlayTime", "StageClear", "TotalKill", "TotalMivolor", "BestMivolorCombo" };
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(texts[i], Text(names[i] + "MissionText"));
            Assert.False(Btn(names[i] + "Button").interactable);
        }
        // The fill is progress over goal: 25 / 50 = 0.5.
        Assert.Equal(0.5f, Btn("TotalKillButton").image.fillAmount);
        Assert.Null(Obj("MissionInfoGUI"));
    }

    [Fact]
    public void ItemMissionsPayTokensAndMoveToTheNextTier()
    {
        // Stage 7 passes goal 5 and combo 2 passes goal 2, so both claims are ready and
        // MissionInfoGUI is shown.
        Prefs(("MNCount", 2), ("StageNo", 7), ("BestIlSumCombo", 2));
        Start("MainLobby");
        Do("call MainLobby.OpenMissionGUI");
        Assert.NotNull(Obj("StageClearItem"));
        Assert.NotNull(Obj("MissionInfoGUI"));

        Do("call StageClearButton.GetStageClearItem", "call BestMivolorComboButton.GetBestMivolorComboItem");
        // Both claims together pay 4 tokens: 2 + 4 = 6.
        Assert.Equal("X6", Text("MNItemCountText"));
        Assert.Equal(6, PlayerPrefs.GetInt("MNCount"));
        // The stage-clear band moves from id 101 to 102, whose goal is 10.
        Assert.Equal(102, PlayerPrefs.GetInt("_nextStageClearMissionNo"));
        Assert.Null(Obj("StageClearItem"));
        Assert.Equal("7/10", Text("StageClearMissionText"));
        Assert.Equal("2/3", Text("BestMivolorComboMissionText"));
        Assert.Null(Obj("MissionInfoGUI"));
    }

    [Fact]
    public void LastTierClaimedShowsAllClear()
    {
        // Tier 10 is the last of the play-time band; claiming it pays 1500 (100 to 1600) and moves
        // the id to 11, past the band.
        Prefs(("TotalPlayCount", 300), ("_nextPlayTimeMissionNo", 10), ("GoldCount", 100));
        Start("MainLobby");
        Do("call MainLobby.OpenMissionGUI", "call PlayTimeButton.GetPlayTimeMissionGold");
        Assert.Equal("1600G", Text("GoldCountText"));
        Assert.Equal("All CLEAR!", Text("PlayTimeMissionText"));
        Assert.False(Btn("PlayTimeButton").interactable);
        Assert.Equal(11, PlayerPrefs.GetInt("_nextPlayTimeMissionNo"));
    }

    [Fact]
    public void GridRowsNumberSixStagesAndHideSlotsPastStageOneHundred()
    {
        // Rows hold six stages, so row r slot s is stage 6r + s: row 1 slot 2 is 8 and row 16 slot
        // 1 is 97.
        Prefs(("StageClear_97", 1), ("StarGrade_97", 3), ("StageClear_98", 1), ("StarGrade_98", 3), ("StageClear_8", 1));
        Start("MainLobby");
        Do("wait 1");
        StageItems row = Obj("StageItems1").GetComponent<StageItems>();
        // Row 1 slot 2 is stage 8, cleared with no stars; stage 1 is open from the start, the rest are locked.
        Assert.Equal("8", row.StageNotext2.text);
        Assert.False(row.Lock2.activeSelf);
        Assert.False(row.Item2Star[0].activeSelf);
        Assert.True(row.Lock1.activeSelf);
        Assert.Equal("1", Obj("StageItems0").GetComponent<StageItems>().StageNotext1.text);

        // Scrolled to the end the row is reused for row 16 (stages 97..102), then back for row 1: slot 1's
        // button is shut again for locked stage 7, and stage 8 shows none of stage 98's three stars.
        InfinityScrollView view = row.infinityScroll1;
        row.Reload(view, 16);
        Assert.Equal("97", row.StageNotext1.text);
        Assert.True(row.Item1Star[2].activeSelf);
        // Row 16 would cover stages 97 to 102; slot 4 is stage 100, and slots 5 and 6 are hidden.
        Assert.True(row.item4.activeSelf);
        Assert.False(row.item5.activeSelf);
        Assert.False(row.item6.activeSelf);
        row.Reload(view, 1);
        Assert.True(row.item6.activeSelf);
        Assert.False(row.item1.GetComponent<Button>().interactable);
        Assert.False(row.Item2Star[0].activeSelf);

        row.Reload(view, 16);
        // Clicking slot 4 of row 16 saves StageNo 100.
        Do("call StageItems1.OnClick4", "wait 1");
        Assert.Equal(100, PlayerPrefs.GetInt("StageNo"));
    }
}
