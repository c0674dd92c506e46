using UnityEngine;

public static partial class Scenes
{
    // Boss: the duel. BossArea's clips call BossBattle's and BossBattleAniControl's public methods as animation
    // events (typed with `call`); the slash button calls BossBattle.BossAttackCheck. BossClearDelay opens the
    // Epilogue (BossEventClear, its Next button calls BossEventClear.MainLobby), which holds the result panel
    // (BossResultGUI, its menu button calls BossGUI.MainLobby); the game over panel's buttons call BossGUI.
    static void Boss()
    {
        Obj<MivolorDataCheck>("MivolorDataCheck");
        Obj<SceneMove>("SceneMove");

        GameObject gui = Obj("BossGUI");
        gui.AddComponent<AudioSource>();
        BossGUI bg = gui.AddComponent<BossGUI>();
        bg.TopGUI = Obj("TopGUI", gui, false);
        bg.BossLifes = Obj("BossLifes", bg.TopGUI);
        bg.BossLife = new GameObject[5];
        for (int i = 0; i < 5; i++)
            bg.BossLife[i] = Obj("BossLife" + i, bg.BossLifes);

        GameObject battle = Obj("BossBattle");
        BossBattle bb = battle.AddComponent<BossBattle>();
        bb.SlashBtnPos = new[] { new Vector3(-300, 100, 0), new Vector3(-150, -100, 0), new Vector3(0, 150, 0), new Vector3(150, -100, 0), new Vector3(300, 100, 0) };
        bb.BossArea = Obj("BossArea", battle);
        bb.BossArea.AddComponent<Animator>();
        BossBattleAniControl ani = bb.BossArea.AddComponent<BossBattleAniControl>();
        ani.Hero = Obj("Hero", bb.BossArea);
        ani.Hero.AddComponent<Animator>();
        ani.Boss = Obj("Boss", bb.BossArea);
        ani.Boss.AddComponent<Animator>();
        bb.Epilogue = Obj("Epilogue", null, false);
        Fill(bb).MainCamera.orthographicSize = 100;
        BossEventClear ec = bb.Epilogue.AddComponent<BossEventClear>();
        ec.BossBattle = battle;
        Fill(ec);
        BossResultGUI result = Fill(Obj<BossResultGUI>("BossResultGUI", bb.Epilogue), 5);
        result.HeroName = new[] { "RONIN", "MONK", "SAMURAI" };
        result.GetGold = new[] { 0, 3000, 5000, 7000, 10000 };
        bg.BossResultGUI = result.gameObject;
        Fill(bg);
        Wire(bg.SlashButton, bb, "BossAttackCheck");
        Wire(ec.NextButton, ec, "MainLobby");
    }
}
