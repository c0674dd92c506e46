using RenbeVik.InfinityScrollView;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // MainLobby: the old lobby. MainLobby carries MissionSystem (claims GetPlayTimeMissionGold, GetStageClearItem,
    // GetTotalKillClearGold, GetTotalMivolorItem, GetBestMivolorComboItem); the stage grid's rows StageItems0..3 sit in
    // StageItemControll's scroll view (OnClick1..6); BackGround's clip "GoEvent" calls MainLobbyBGAniControl's events.
    static void MainLobby()
    {
        Obj<GradeListGet>("GradeListGet");
        GameObject go = Obj("MainLobby");
        go.AddComponent<AudioSource>();
        MainLobby lobby = go.AddComponent<MainLobby>();
        MissionSystem missions = go.AddComponent<MissionSystem>();

        // The five milestone missions: a ring button with its text, and the reward item shown in place of the text.
        lobby.MissionGUI = Obj("MissionGUI", go, false);
        string[] items = { null, "StageClearItem", null, "TicketItem", "BestMivolorComboItem" };
        string[] names = { "PlayTime", "StageClear", "TotalKill", "TotalMivolor", "BestMivolorCombo" };
        string[] claims = { "GetPlayTimeMissionGold", "GetStageClearItem", "GetTotalKillClearGold", "GetTotalMivolorItem", "GetBestMivolorComboItem" };
        for (int i = 0; i < 5; i++)
        {
            Button b = Obj<Image>(names[i] + "Button", lobby.MissionGUI).gameObject.AddComponent<Button>();
            typeof(MissionSystem).GetField(names[i] + "Button").SetValue(missions, b);
            Wire(b.gameObject, missions, claims[i]);
            typeof(MissionSystem).GetField(names[i] + "MissionText").SetValue(missions, Obj<Text>(names[i] + "MissionText", b.gameObject));
            if (items[i] != null)
                typeof(MissionSystem).GetField(items[i]).SetValue(missions, Obj(items[i], b.gameObject, false));
        }
        Fill(missions, 5);

        // The background's clip plays the way into the boss event.
        GameObject bg = Obj("BackGround");
        bg.AddComponent<Animator>();
        MainLobbyBGAniControl bgAni = bg.AddComponent<MainLobbyBGAniControl>();
        bgAni.MainLobby = go;
        bgAni.Hero = Obj<Animator>("Hero", bg);
        Fill(bgAni);
        lobby.BackGround = bg;
        lobby.ListGUI = Obj("ListGUI", go);
        Fill(lobby);

        // The stage grid: rows of six stage buttons (slot k of row r is stage r*6+k) for the first screen.
        StageItemControll grid = Obj<StageItemControll>("StageItemControll", lobby.ListGUI);
        grid.infinityScroll1 = Obj<InfinityScrollView>("InfinityScrollView", grid.gameObject);
        Fill(grid);
        for (int r = 0; r < 4; r++)
        {
            StageItems row = Obj<StageItems>("StageItems" + r, grid.infinityScroll1.gameObject);
            row.infinityScroll1 = grid.infinityScroll1;
            for (int k = 1; k <= 6; k++)
            {
                GameObject item = Obj<Button>("item" + k, row.gameObject).gameObject;
                GameObject[] stars = { Obj("Star0", item, false), Obj("Star1", item, false), Obj("Star2", item, false) };
                typeof(StageItems).GetField("item" + k).SetValue(row, item);
                typeof(StageItems).GetField("Lock" + k).SetValue(row, Obj("Lock" + k, item, false));
                typeof(StageItems).GetField("Item" + k + "StarOff").SetValue(row, Obj("StarOff", item, false));
                typeof(StageItems).GetField("Item" + k + "Star").SetValue(row, stars);
                typeof(StageItems).GetField("StageNotext" + k).SetValue(row, Obj<Text>("StageNotext" + k, item));
            }
        }
    }
}
