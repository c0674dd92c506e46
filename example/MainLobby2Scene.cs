using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    const int LobbyNinjas = 11;    // NinjaData rows 0..10: roster cards, hero and unlock sprites

    // MainLobby2: the lobby. Theme buttons call MainLobby2.ThemeSelecting N; an endless button InfinityButtonN
    // calls ThemeSelecting N then GotoTheme 0; the mission list holds the stage buttons Stage1..Stage21
    // (SelectStage; 21 is the boss); the roster's cards Ninja0..Ninja10 (PushBuyButton, PushSelectButton) sit on
    // NinjaGUI's three pages; ShopAds carries ShopManager and IAPManager.
    static void MainLobby2()
    {
        GameObject camera = Obj("MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraFilterPack_TV_ARCADE>();
        camera.AddComponent<AudioListener>();
        Obj<MivolorDataCheck>("MivolorDataCheck");
        Obj<NinjaDataCheck>("NinjaDataCheck");
        Obj<GPGSManager>("GPGSManager");
        Obj<SceneMove>("SceneMove");

        GameObject go = Obj("MainLobby2");
        go.AddComponent<AudioSource>();
        MainLobby2 lobby = go.AddComponent<MainLobby2>();
        lobby.CurrentThemeCount = 5;
        lobby.ThemeSelect = new Button[lobby.CurrentThemeCount];
        lobby.Lock = new GameObject[lobby.CurrentThemeCount];
        lobby.InfinityButton = new GameObject[lobby.CurrentThemeCount];
        for (int i = 0; i < lobby.CurrentThemeCount; i++)
        {
            lobby.ThemeSelect[i] = Obj<Button>("ThemeSelect" + i, go);
            lobby.ThemeSelect[i].interactable = false;
            lobby.Lock[i] = Obj("Lock" + i, lobby.ThemeSelect[i].gameObject);
            lobby.InfinityButton[i] = Obj("InfinityButton" + i, go, false);
            Wire(lobby.ThemeSelect[i].gameObject, lobby, "ThemeSelecting", "" + i);
            Wire(lobby.InfinityButton[i], lobby, "ThemeSelecting", "" + i);
            Wire(lobby.InfinityButton[i], lobby, "GotoTheme", "0");
        }
        HeroSpriteMainLobby2 hero = Obj<HeroSpriteMainLobby2>("Hero", go, false);
        hero.HeroJump = Jumps(hero.gameObject);
        lobby.Hero = Fill(hero, LobbyNinjas).gameObject;
        lobby.SettingGUI = Obj("SettingGUI", null, false);
        Fill(lobby, 5);

        // The mission list: a theme's 21 stage buttons.
        MissionListGUI list = Obj<MissionListGUI>("MissionListGUI", null, false);
        list.OptionButton = Obj("OptionButton");
        list.MainTitleText = Obj<Text>("MainTitleText");
        list.MainTitleText.text = "CHOOSE YOUR DESTINY";
        lobby.MissionListGUI = Fill(list).gameObject;
        for (int n = 1; n <= 21; n++)
        {
            StageItem s = Obj<StageItem>("Stage" + n, list.gameObject);
            s.gameObject.AddComponent<Button>();
            s.StageNo = n;
            for (int i = 0; i < 3; i++)
                s.Star[i] = Obj("Star" + i, s.gameObject, false);
            Fill(s);
        }

        // Settings: the panel's buttons and check marks; the script sits on an active object so that the kept
        // choice reaches the camera's filter and listener at the start.
        SettingGUI setting = Obj<SettingGUI>("Setting");
        setting.MainCamera = camera;
        foreach (string f in new[] { "CrtOnButton", "CrtOffButton", "SoundOnButton", "SoundOffButton", "CrtOnCheck", "SoundCheck" })
            typeof(SettingGUI).GetField(f).SetValue(setting, Obj(f, lobby.SettingGUI));
        Obj<Option>("Option").MainCamera = camera;

        // The ninja roster: three pages of five cards, one shared select mark and gold warning.
        GameObject ninjaGui = Obj("NinjaGUI", null, false);
        GameObject shopGui = Obj("ShopGUI", null, false);
        NinjaManagerGUI roster = Obj<NinjaManagerGUI>("NinjaManagerGUI");
        roster.NinjaGUI = ninjaGui;
        roster.ShopGUI = shopGui;
        roster.HeroJump = Jumps(ninjaGui);
        roster.NinjaList = new GameObject[3];
        for (int p = 0; p < 3; p++)
            roster.NinjaList[p] = Obj("NinjaList" + p, ninjaGui, false);
        Fill(roster, LobbyNinjas);
        GameObject mark = Obj("SelectMark", ninjaGui, false);
        GameObject warning = Obj("GoldWarringGUI", ninjaGui, false);
        Text doneText = Obj<Text>("DoneText", warning);
        for (int n = 0; n < LobbyNinjas; n++)
        {
            NinjaItems card = Obj<NinjaItems>("Ninja" + n, roster.NinjaList[n / 5]);
            card.gameObject.AddComponent<AudioSource>();
            card.NinjaNo = n;
            card.SelectMark = mark;
            card.GoldWarringGUI = warning;
            card.DoneText = doneText;
            Fill(card, 3);
        }

        // The shop: rewarded ad, gold packs, no-ads set and kunoichi through IAP.
        GameObject shopGo = Obj("ShopAds");
        ShopManager shop = shopGo.AddComponent<ShopManager>();
        shopGo.AddComponent<IAPManager>();
        shop.ShopGUI = shopGui;
        shop.NinjaGUI = ninjaGui;
        shop.AdsGoldGetButton = Obj<Button>("AdsGoldGetButton", shopGui);
        shop.AdsetBuyButton = Obj("AdsetBuyButton", shopGui);
        shop.AdsetDone = Obj("AdsetDone", shopGui, false);
        shop.KunoichiBuyButton = Obj("KunoichiBuyButton", shopGui);
        shop.KunoichiBuyDone = Obj("KunoichiBuyDone", shopGui, false);
        shop.DoneMessageGUI = Obj("DoneMessageGUI", null, false);
        shop.GetText = Obj<Text>("GetText", shop.DoneMessageGUI);
        shop.GetIcon = new GameObject[5];
        for (int i = 0; i < 5; i++)
            shop.GetIcon[i] = Obj("GetIcon" + i, shop.DoneMessageGUI, false);
        Fill(shop);
        UnityAdsCheck ads = Obj<UnityAdsCheck>("UnityAdsCheck");
        ads.ShopAds = shopGo;
        Fill(ads);

        BackBtnMainLobby back = Obj<BackBtnMainLobby>("BackBtnMainLobby");
        back.NinjaGUI = ninjaGui;
        back.ShopGUI = shopGui;
        Fill(back);

        // The unlock popup: UnlockCheck opens it 1.5 s after the lobby starts when a ninja's rule is met.
        UnlockGUIInLobby unlock = Obj<UnlockGUIInLobby>("UnlockGUI", null, false);
        UnlockCheck check = Obj<UnlockCheck>("UnlockCheck");
        check.UnlockGUI = Fill(unlock, LobbyNinjas).gameObject;
        check.UnlockedDone = new int[LobbyNinjas];
    }

    // The three sprite renderers of a jumping hero.
    static SpriteRenderer[] Jumps(GameObject parent)
    {
        return new[] { Obj<SpriteRenderer>("HeroJump0", parent), Obj<SpriteRenderer>("HeroJump1", parent), Obj<SpriteRenderer>("HeroJump2", parent) };
    }
}
