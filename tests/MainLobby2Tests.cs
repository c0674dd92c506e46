/*
 * Scene tests for the MainLobby2 lobby. Each test seeds saved integers with Prefs, starts the
 * scene and drives it with Do steps: waits, calls on named objects and key presses. It then checks
 * which objects exist, their texts, their button states and PlayerPrefs values. The static helpers
 * read that state: Interactable and Child look up objects by name, Stars counts a stage's visible
 * star markers, and Stages writes the clear and star keys for a whole theme. Several tests call
 * Start twice to show that values saved by the first run shape the second.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MainLobby2Tests : SceneTest
{
    /// <summary>
    /// Reads the Button on the named object, so the object must exist and carry a Button.
    /// </summary>
    static bool Interactable(string name) => Obj(name).GetComponent<Button>().interactable;

    // The active child of an object (the card's BuyButton, the stage's Star0...), else null.
    static GameObject Child(string name, string child)
    {
        Transform t = Obj(name).transform;
        // Only direct children are searched, and an inactive match is passed over, so a marker
        // hidden with SetActive(false) counts as absent, like one never created.
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).name == child && t.GetChild(i).gameObject.activeSelf)
                return t.GetChild(i).gameObject;
        return null;
    }

    /// <summary>
    /// Unity's object-to-bool conversion turns each null Child into false, so the sum runs from 0
    /// to 3; a stage showing Star0 and Star1 gives 2.
    /// </summary>
    static int Stars(string stage) => (Child(stage, "Star0") ? 1 : 0) + (Child(stage, "Star1") ? 1 : 0) + (Child(stage, "Star2") ? 1 : 0);

    // The theme opened and its stages 1..last cleared with the given stars.
    static void Stages(int theme, int last, int stars)
    {
        Prefs(("OpenTheme_" + theme, 1));
        // Stages above 20 get zero stars, so a theme filled to 21 with 3 stars totals 20 x 3 = 60,
        // and the boss slot at 21 adds nothing.
        for (int n = 1; n <= last; n++)
            Prefs(("Theme" + theme + "StageClear_" + n, 1), ("Theme" + theme + "StarValue_" + n, n <= 20 ? stars : 0));
    }

    [Fact]
    public void LobbyStartShowsCoinsRankOpenThemesAndReopensTheMissionList()
    {
        // Theme 1 and its endless mode are opened and theme 2 is not, which the lock and button
        // checks below rely on.
        Prefs(("MNCount", 1234), ("NinjaLevel", 1), ("OpenTheme_1", 1), ("InfinityOpen_1", 1));
        Start("MainLobby2");
        Do("wait 2");
        Assert.Equal("X 1234", Text("MNCountText"));
        Assert.Equal("GENIN 1", Text("GradeNameText"));
        Assert.True(Interactable("ThemeSelect1"));
        Assert.Null(Obj("Lock1"));
        Assert.False(Interactable("ThemeSelect2"));
        Assert.NotNull(Obj("Lock2"));
        Assert.NotNull(Obj("InfinityButton1"));
        Assert.Null(Obj("InfinityButton2"));
        Assert.Null(Obj("MissionListGUI"));

        // On the second start these saved flags make the lobby reopen the stage list for theme 1,
        // titled one higher than the zero-based theme number.
        Prefs(("OpenMissionListGUI", 1), ("CurrentThemeNo", 1));
        Start("MainLobby2");
        Do("wait 2");
        Assert.NotNull(Obj("MissionListGUI"));
        Assert.Equal("AREA 2", Text("MainTitleText"));
        Assert.Null(Obj("LoadingGUI"));
    }

    [Fact]
    public void ThemeChoiceShowsTheStagesAndAnOpenStageStartsPlay2()
    {
        Stages(0, 3, 0);
        // These override the zero stars from Stages, giving 3 + 2 + 0 = 5 in StarCountText; stage
        // 4 has no clear flag and stays locked.
        Prefs(("Theme0StarValue_1", 3), ("Theme0StarValue_2", 2));
        Start("MainLobby2");
        Do("wait 2", "call ThemeSelect0.ThemeSelecting 0", "wait 1.2");
        Assert.Equal("AREA 1", Text("MainTitleText"));
        Assert.Equal("5", Text("StarCountText"));
        Assert.Equal(2, Stars("Stage2"));
        Assert.True(Interactable("Stage3"));
        Assert.False(Interactable("Stage4"));
        Assert.NotNull(Child("Stage4", "Lock"));
        // Choosing a stage loads Play2 and saves which stage and theme were picked.
        Do("call Stage2.SelectStage", "wait 1");
        Assert.Equal("Play2", Host.SceneName);
        Assert.Equal(2, PlayerPrefs.GetInt("StageNo"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentThemeNo"));
    }

    [Fact]
    public void StageOneOfThemeZeroGoesToTheTutorial()
    {
        Stages(0, 1, 0);
        Start("MainLobby2");
        // Stage 1 of theme 0 loads Tutorial, where stage 2 in the previous test loads Play2.
        Do("wait 2", "call ThemeSelect0.ThemeSelecting 0", "wait 1.2", "call Stage1.SelectStage", "wait 1");
        Assert.Equal("Tutorial", Host.SceneName);
    }

    [Fact]
    public void BossSlotStaysClosedBelowSixtyStars()
    {
        Stages(1, 21, 3);
        // Dropping stage 20 from 3 to 2 stars leaves 19 x 3 + 2 = 59, one short of the boss limit.
        Prefs(("Theme1StarValue_20", 2));
        Start("MainLobby2");
        Do("wait 2", "call ThemeSelect1.ThemeSelecting 1", "wait 1.2");
        Assert.Equal("59", Text("StarCountText"));
        Assert.False(Interactable("Stage21"));
        Assert.NotNull(Child("Stage21", "StarLimit"));
    }

    [Fact]
    public void BossSlotOpensAtSixtyStarsAndGoesToBoss()
    {
        Stages(1, 21, 3);
        Start("MainLobby2");
        Do("wait 2", "call ThemeSelect1.ThemeSelecting 1", "wait 1.2");
        Assert.True(Interactable("Stage21"));
        Assert.NotNull(Child("Stage21", "OpenInfo"));
        Do("call Stage21.SelectStage", "wait 1");
        Assert.Equal("Boss", Host.SceneName);
        // BossNo is saved as the number of the theme the slot belongs to, here 1.
        Assert.Equal(1, PlayerPrefs.GetInt("BossNo"));
    }

    [Fact]
    public void ClearedBossSlotShowsDoneAndStaysShut()
    {
        Stages(2, 21, 3);
        // With 60 stars the slot would open, but theme 2's cleared flag takes over and shows Done.
        Prefs(("BossClear_2", 1));
        Start("MainLobby2");
        Do("wait 2", "call ThemeSelect2.ThemeSelecting 2", "wait 1.2");
        Assert.False(Interactable("Stage21"));
        Assert.NotNull(Child("Stage21", "Done"));
    }

    [Fact]
    public void BossSlotShowsOnlyItsOwnThemesState()
    {
        Stages(0, 21, 3);
        // Theme 0 sits one star short and theme 1's boss is cleared. Theme 2 is opened with only
        // stage 1, so its boss slot is simply locked. Visiting the themes in turn, with BackBtn
        // between them, checks that markers from the theme shown before are not left on Stage21.
        Prefs(("Theme0StarValue_20", 2), ("BossClear_1", 1), ("Theme2StageClear_1", 1), ("OpenTheme_2", 1));
        Stages(1, 21, 3);
        Start("MainLobby2");
        Do("wait 2", "call ThemeSelect0.ThemeSelecting 0", "wait 1.2", "call MissionListGUI.BackBtn", "wait 1");
        Do("call ThemeSelect1.ThemeSelecting 1", "wait 1.2");
        Assert.NotNull(Child("Stage21", "Done"));
        Assert.Null(Child("Stage21", "StarLimit"));
        Do("call MissionListGUI.BackBtn", "wait 1", "call ThemeSelect2.ThemeSelecting 2", "wait 1.2");
        Assert.NotNull(Child("Stage21", "Lock"));
        Assert.Null(Child("Stage21", "Done"));
    }

    [Fact]
    public void ThemesThreeAndFourLockTheirStagesToo()
    {
        // Theme 4 gets stage 1 cleared with one star; stage 2 has no clear flag.
        Stages(4, 1, 1);
        Start("MainLobby2");
        Do("wait 2", "call ThemeSelect4.ThemeSelecting 4", "wait 1.2");
        Assert.Equal(1, Stars("Stage1"));
        Assert.False(Interactable("Stage2"));
    }

    [Fact]
    public void BuyingANinjaWithEnoughGoldTakesThePriceAndSelectsIt()
    {
        Prefs(("MNCount", 5000));
        Start("MainLobby2");
        // Left from the first page wraps to the last page, which holds ninja 10.
        Do("wait 2", "call NinjaManagerGUI.OpenNinjaGUI", "call NinjaManagerGUI.Left", "wait 0.5");
        Assert.NotNull(Child("Ninja10", "BuyButton"));
        Do("call Ninja10.PushBuyButton");
        // Owned at once, so closing the panel during the blink loses nothing, and the buy button is gone.
        Assert.Equal(1, PlayerPrefs.GetInt("HasNinjaNo10"));
        Assert.Null(Child("Ninja10", "BuyButton"));
        // The price is 5000 - 1000 = 4000, and the lobby's gold text updates at once.
        Assert.Equal(1000, PlayerPrefs.GetInt("MNCount"));
        Assert.Equal("X 1000", Text("MNCountText"));
        Assert.Equal("WELL DONE !!!", Text("DoneText"));
        // Selection waits for the done panel: HeroNo changes only after the two-second wait.
        Assert.Equal(0, PlayerPrefs.GetInt("HeroNo"));
        Do("wait 2");
        Assert.Equal(10, PlayerPrefs.GetInt("HeroNo"));
        Assert.Equal(1, PlayerPrefs.GetInt("HasNinjaNo10"));
        Assert.NotNull(Child("Ninja10", "SelectButton"));
        Assert.NotNull(Obj("SelectMark"));
    }

    [Fact]
    public void BuyingWithTooLittleGoldShowsTheWarningAndKeepsTheGold()
    {
        // 3000 is below the 4000 price seen in the previous test.
        Prefs(("MNCount", 3000));
        Start("MainLobby2");
        Do("wait 2", "call NinjaManagerGUI.OpenNinjaGUI", "call NinjaManagerGUI.Left", "call Ninja10.PushBuyButton");
        Assert.Equal("NOT ENUGH GOLD !!!", Text("DoneText"));
        Do("wait 2");
        // The warning closes by itself within the wait.
        Assert.Null(Obj("GoldWarringGUI"));
        Assert.Equal(3000, PlayerPrefs.GetInt("MNCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("HasNinjaNo10"));
    }

    [Fact]
    public void CardsFollowOwnershipAndEachUnlockType()
    {
        // Each seeded value meets or misses one unlock rule, noted per card below; a card freed by
        // a met rule saves its HasNinjaNo key, as checked for ninja 1.
        Prefs(("NinjaLevel", 3), ("BossClear_0", 1), ("AdsViewCount", 2), ("HasNinjaNo7", 1));
        Start("MainLobby2");
        Do("wait 2", "call NinjaManagerGUI.OpenNinjaGUI");
        Assert.NotNull(Child("Ninja0", "SelectButton"));  // None
        Assert.NotNull(Child("Ninja1", "SelectButton"));  // Boss 0 cleared, free
        Assert.Equal(1, PlayerPrefs.GetInt("HasNinjaNo1"));
        Assert.NotNull(Child("Ninja2", "SelectButton"));  // Level 3 reached, free
        Assert.NotNull(Child("Ninja3", "UnlockInfo"));    // Boss 1 not cleared
        Assert.NotNull(Child("Ninja4", "BuyButton"));     // Money
        // Ninjas 6 to 8 are on the next page.
        Do("call NinjaManagerGUI.Right");
        Assert.NotNull(Child("Ninja6", "UnlockInfo"));    // Level 8 not reached
        Assert.NotNull(Child("Ninja7", "SelectButton"));  // owned
        Assert.NotNull(Child("Ninja8", "UnlockInfo"));    // ADS 2 of 5
        // The ad-view card shows the seeded count against its goal of 5.
        Assert.Equal("ADSVIEW\n(2/5)", Obj("Ninja8").GetComponent<NinjaItems>().UnlockedText.text);
        Do("call Ninja7.PushSelectButton");
        Assert.Equal(7, PlayerPrefs.GetInt("HeroNo"));
    }

    [Fact]
    public void PagesWrapBothWaysFromTheHerosPage()
    {
        // The ninja panel opens on the page holding the current hero, here NinjaList1 for hero 7.
        Prefs(("HeroNo", 7));
        Start("MainLobby2");
        Do("wait 1", "call NinjaManagerGUI.OpenNinjaGUI");
        Assert.NotNull(Obj("NinjaList1"));
        // Two steps right from page 1 land on page 0, so the last page wraps to the first; one
        // step left from 0 wraps to page 2 and hides page 0.
        Do("call NinjaManagerGUI.Right", "call NinjaManagerGUI.Right");
        Assert.NotNull(Obj("NinjaList0"));
        Do("call NinjaManagerGUI.Left");
        Assert.NotNull(Obj("NinjaList2"));
        Assert.Null(Obj("NinjaList0"));
    }

    [Fact]
    public void RewardedAdPaysSevenHundredGoldAndCountsTheView()
    {
        Start("MainLobby2");
        Do("wait 2", "call ShopAds.OpenShopGUI");
        // With no views counted yet, the ad button is open.
        Assert.True(Interactable("AdsGoldGetButton"));
        Do("call ShopAds.ADSGoldASK");
        Assert.Equal(700, PlayerPrefs.GetInt("MNCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("AdsViewCount"));
        Assert.Equal("+ 700 GOLD!", Text("GetText"));
        Assert.Equal("X 700", Text("MNCountText"));
    }

    [Fact]
    public void UnpaidPurchasesGrantNothing()
    {
        Start("MainLobby2");
        Do("wait 1", "call ShopAds.BuyConsumable 0", "call ShopAds.BuyConsumable 1", "call ShopAds.BuyNonConsumable 0", "call ShopAds.BuyNonConsumable 1", "wait 1");
        // Without approval each of the four buys fails once and logs an OnPurchaseFailed line.
        Assert.Equal(4, Log.FindAll(l => l.StartsWith("OnPurchaseFailed")).Count);
        Assert.Equal(0, PlayerPrefs.GetInt("MNCount"));
        // rhkdrhwprj is the same flag Noads writes in the last test; none of the products' keys
        // change here.
        Assert.Equal(0, PlayerPrefs.GetInt("rhkdrhwprj"));
        Assert.Equal(0, PlayerPrefs.GetInt("HasNinjaNo4"));
        Assert.Null(Obj("DoneMessageGUI"));
    }

    [Theory]
    [InlineData("BuyConsumable 0", "MNCount", 10000)]
    [InlineData("BuyNonConsumable 0", "HasNinjaNo8", 1)]
    [InlineData("BuyNonConsumable 1", "HasNinjaNo4", 1)]
    public void ApprovedPurchaseGrantsItsProduct(string buy, string key, int value)
    {
        Start("MainLobby2");
        Do("wait 1");
        // Approval is switched on only after the scene has started, right before the one purchase
        // whose reward is checked.
        UnityPurchasing.ApproveNextPurchase = true;
        Do("call ShopAds." + buy);
        Assert.Equal(value, PlayerPrefs.GetInt(key));
        Assert.NotNull(Obj("DoneMessageGUI"));
    }

    [Fact]
    public void CrtAndSoundReachTheCameraAndAreKeptAcrossARestart()
    {
        Start("MainLobby2");
        // Both settings are switched off and the panel closed; the second Start checks that the
        // choice was saved and applied to the main camera's CRT filter and AudioListener.
        Do("wait 1", "call MainLobby2.OpenSettingGUI", "call Setting.CrtOff", "call Setting.SoundOff", "call MainLobby2.CloseSettingGUI");
        Start("MainLobby2");
        Do("wait 1");
        Assert.False(Obj("MainCamera").GetComponent<CameraFilterPack_TV_ARCADE>().enabled);
        Assert.False(Obj("MainCamera").GetComponent<AudioListener>().enabled);
        Do("call Setting.CrtOn", "call Setting.SoundOn");
        Assert.True(Obj("MainCamera").GetComponent<CameraFilterPack_TV_ARCADE>().enabled);
        Assert.True(Obj("MainCamera").GetComponent<AudioListener>().enabled);
        // Option, a second object, drives the same camera filter.
        Do("call Option.CrtOff");
        Assert.False(Obj("MainCamera").GetComponent<CameraFilterPack_TV_ARCADE>().enabled);
    }

    // Exit_Yes kills the process: checked by hand only.
    [Fact]
    public void BackKeyOpensAndClosesTheExitPopupAndClosesOpenPopups()
    {
        Start("MainLobby2");
        Do("wait 2", "key Escape");
        Assert.NotNull(Obj("ExitGUI"));
        // The exit popup pauses play by bringing timeScale near zero; closing it sets it back to
        // 1.
        Assert.True(Time.timeScale < 0.001f);
        Do("key Escape");
        Assert.Null(Obj("ExitGUI"));
        Assert.Equal(1f, Time.timeScale);
        // With another popup open, Escape closes that popup instead of opening the exit one.
        Do("call ShopAds.OpenShopGUI", "key Escape");
        Assert.Null(Obj("ShopGUI"));
        Assert.Null(Obj("ExitGUI"));
        Assert.False(MainLobby2.Instance.IsPopUp);
    }

    [Fact]
    public void BoardsOpenWhenSignedInAndSignOutAsksForSignInAgain()
    {
        Start("MainLobby2");
        Do("wait 1", "call MainLobby2.OpenRanking", "call MainLobby2.OpenAchievement");
        Assert.Contains("[gpgs] leaderboard shown", Log);
        Assert.Contains("[gpgs] achievements shown", Log);
        Do("call MainLobby2.LogOut");
        Assert.False(GPGSManager.Instance.isLogin);
        // Clearing the log keeps the earlier shown lines from satisfying the check below.
        Log.Clear();
        Do("call MainLobby2.OpenRanking");
        Assert.DoesNotContain("[gpgs] leaderboard shown", Log);
        // Opening a board while signed out signs in again without showing the board.
        Assert.True(GPGSManager.Instance.isLogin);
    }

    [Fact]
    public void UnlockPopupOpensOnceInTheLobby()
    {
        Prefs(("NinjaLevel", 3));
        Start("MainLobby2");
        // About 1.6 s after start, the popup for a newly met unlock rule appears; level 3 unlocks
        // hero 2.
        Do("wait 1.6");
        Assert.NotNull(Obj("UnlockGUI"));
        Assert.Equal("Hero2", Obj("HeroIcon").GetComponent<Image>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedDone_2"));
        Do("call UnlockGUI.Close", "wait 0.3");
        Assert.Null(Obj("UnlockGUI"));
        // UnlockedDone_2 was saved when the popup was shown, so a fresh start shows no popup.
        Start("MainLobby2");
        Do("wait 2");
        Assert.Null(Obj("UnlockGUI"));
    }

    [Fact]
    public void OneUnlockPopupAStartTheNextAtTheNextStart()
    {
        // Both seeded values meet unlock rules, for heroes 1 and 9. One popup appears per start,
        // and hero 9's done flag stays 0 until its own popup is shown.
        Prefs(("BossClear_0", 1), ("MNCount", 2500));
        Start("MainLobby2");
        Do("wait 1.6");
        Assert.Equal("Hero1", Obj("HeroIcon").GetComponent<Image>().sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockedDone_9"));
        Start("MainLobby2");
        Do("wait 1.6");
        Assert.Equal("Hero9", Obj("HeroIcon").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void NoadsSavesTheFlagAndShowsTheDonePanelForASecond()
    {
        Start("MainLobby2");
        Do("wait 1", "call MainLobby2.Noads");
        Assert.Equal(1, PlayerPrefs.GetInt("rhkdrhwprj"));
        Assert.NotNull(Obj("NoADSDoneGUI"));
        // The done panel closes after about a second.
        Do("wait 1.1");
        Assert.Null(Obj("NoADSDoneGUI"));
    }
}
