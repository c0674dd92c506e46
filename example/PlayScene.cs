/*
 * Builds the Play scene: the hero with its poses and hidden slash zone, GM with its HUD, the stage
 * clear panel with missions, slash level and pot bonus, three life marks, and MapControl with both
 * an inactive Jocja and an inactive Ninja version of each of the five areas. Area assembles one
 * area from the Enemy and Anim helpers, and Btn makes the mission buttons. Fields are assigned
 * before Fill, and the stage clear panel is created before GM is filled even though its StageClear
 * script is added after that.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Play: the timed stage of the old lobby's grid. MapControl places the stage's five areas (Jocja or Ninja,
    // from StageLevel) 12 apart and puts the hero on each area's hero point; the hero's slash zone covers that
    // area's five enemies. Animation events the player types: <area>.AreaNo (the area clip, once the hero has
    // passed it), PotBonus.PotOn / PotBroken / BonusCheck / AfterBonus (the pot clip at the stage clear).
    static void Play()
    {
        // Unlike in Play2, the data check here is passed to Fill.
        Fill(Obj<MivolorDataCheck>("MivolorDataCheck"));

        // The hero first: Stamina (under GM) reads Hero.Instance when it wakes.
        GameObject heroGo = Obj("Hero");
        heroGo.AddComponent<BoxCollider2D>();
        Hero hero = heroGo.AddComponent<Hero>();
        GameObject sprite = Obj("HeroSprite", heroGo);
        sprite.AddComponent<Animator>();
        sprite.AddComponent<AudioSource>();
        SpriteRenderer look = sprite.AddComponent<SpriteRenderer>();
        // One renderer stands four times in the pose array, and that array is shared by all six
        // poses.
        SpriteRenderer[] looks = { look, look, look, look };
        HeroSpriteChange hs = sprite.AddComponent<HeroSpriteChange>();
        hs.Idle = hs.Die = hs.Jump = hs.Run = hs.Attack = hs.Win = looks;
        // The Mivolor pose uses that same renderer as well.
        hs.Mivolor = look;
        hero.HeroSprite = Fill(hs, 4).gameObject;
        hero.HeroMivolorEffectPos = Obj("HeroMivolorEffectPos", heroGo);
        hero.HeroMivolorEffect = Anim("HeroMivolorEffect", hero.HeroMivolorEffectPos, false);
        BoxCollider2D zone = Obj<BoxCollider2D>("IlSumCheck", heroGo, false);
        zone.isTrigger = true;
        // With the hero on an area's point at x -5, the zone lands on the area's middle (x 0),
        // between the enemies at x -3 and 3.
        zone.transform.localPosition = new Vector3(5, 0, 0);
        hero.IlSumCheck = zone.gameObject;
        Fill(hero);

        GameObject gmGo = Obj("GM");
        GM gm = gmGo.AddComponent<GM>();
        gm.UnityAds = Fill(Obj<UnityAdsCheck>("UnityAds", gmGo)).gameObject;
        gm.MiniMap = Fill(Obj<MiniMap>("MiniMap", gmGo), 6).gameObject;   // marks 1-5 are read (area numbers)
        gm.StaminaGUI = Fill(Obj<Stamina>("StaminaGUI", gmGo)).gameObject;
        gm.LimitTimeText = Obj<Text>("LimitTimeText", gmGo).gameObject;
        gm.MainCamera = Obj<Camera>("MainCamera").gameObject;
        gm.BottomButtons = Obj("BottomButtons", gmGo, false);
        gm.SlashButton = Obj("SlashButton", gm.BottomButtons);
        // Only the slash button is wired; the two slow buttons are left unwired.
        Wire(gm.SlashButton, gm, "Slash");
        gm.SlowButton = Obj("SlowButton", gm.BottomButtons);
        gm.SlowOffButton = Obj("SlowOffButton", gm.BottomButtons);
        GameObject clear = Obj("StageClearGUI", gmGo, false);
        // GM receives the panel here; its StageClear script is added only after Fill(gm, 3).
        gm.StageClearGUI = clear;
        Fill(gm, 3);

        StageClear sc = clear.AddComponent<StageClear>();
        sc.Admob = Obj<AdmobManager>("Admob").gameObject;
        // The missions and the slash level sit with the stage clear's buttons, which StageClear opens last.
        sc.StagClearButtons = Obj("StagClearButtons", clear, false);
        Mission mission = Obj<Mission>("Mission", sc.StagClearButtons);
        mission.StageClearGUI = clear;
        mission.PlayTimeButton = Btn("PlayTimeButton", mission.gameObject);
        mission.StageClearButton = Btn("StageClearButton", mission.gameObject);
        mission.TotalKillButton = Btn("TotalKillButton", mission.gameObject);
        mission.TotalMivolorButton = Btn("TotalMivolorButton", mission.gameObject);
        mission.BestMivolorComboButton = Btn("BestMivolorComboButton", mission.gameObject);
        Wire(mission.PlayTimeButton.gameObject, mission, "GetPlayTimeMissionGold");
        Wire(mission.StageClearButton.gameObject, mission, "GetStageClearItem");
        Wire(mission.TotalKillButton.gameObject, mission, "GetTotalKillClearGold");
        Wire(mission.TotalMivolorButton.gameObject, mission, "GetTotalMivolorMissionClearGold");
        Wire(mission.BestMivolorComboButton.gameObject, mission, "GetBestMivolorComboItem");
        Fill(mission);
        MivolorLevelGUI level = Fill(Obj<MivolorLevelGUI>("MivolorLevelGUI", sc.StagClearButtons));
        // MivolorButton is taken from the filled level script, so this Wire follows Fill.
        Wire(level.MivolorButton.gameObject, level, "LevelupButton");
        Fill(sc, 3);
        // The pot bonus sits active under the hidden clear panel, with four hidden animated pots.
        GameObject pots = Obj("PotBonus", clear);
        pots.AddComponent<Animator>();
        PotBonus pb = pots.AddComponent<PotBonus>();
        pb.StageClearGUI = clear;
        pb.Pot = new GameObject[4];
        for (int i = 0; i < 4; i++)
            pb.Pot[i] = Anim("Pot" + i, pots, false);
        Fill(pb, 4);

        Life life = Obj<Life>("Life");
        life.LifeOn = new GameObject[3];
        for (int i = 0; i < 3; i++)
            life.LifeOn[i] = Anim("LifeOn" + i, life.gameObject);

        MapControl mc = Obj<MapControl>("MapControl");
        mc.HeroObject = heroGo;
        mc.MapPos = new Vector3[5];
        mc.JocjaMap = new GameObject[5];
        mc.NinjaMap = new GameObject[5];
        mc.HeroJocjaPos = new GameObject[5];
        mc.HeroNinjaPos = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Areas are placed 12 apart, at x 0, 12, 24, 36 and 48.
            mc.MapPos[i] = new Vector3(i * 12, 0, 0);
            mc.JocjaMap[i] = Area("JocjaMap" + i, mc.gameObject, true, out mc.HeroJocjaPos[i]);
            mc.NinjaMap[i] = Area("NinjaMap" + i, mc.gameObject, false, out mc.HeroNinjaPos[i]);
        }
        // The remaining map and hero point arrays all share one empty array, so they have zero
        // length rather than being null.
        mc.JocjaMap0 = mc.NinjaMap0 = mc.KillingMap = mc.KillingMap0 = mc.HeroKillingPos = new GameObject[0];

        Obj<SceneMove>("SceneMove");
    }

    // One area (inactive until MapControl places it): its hero point 5 left of the middle, five enemies in a
    // row on the scroll pieces (Jocja) or on the ground (Ninja), each named after its area for `move`.
    static GameObject Area(string name, GameObject parent, bool jocja, out GameObject heroPos)
    {
        GameObject area = Obj(name, parent, false);
        Animator ani = area.AddComponent<Animator>();
        Fill(area.AddComponent<AreaNoCheck>(), 3);
        // The area's art (island, tiles, stairs) is one blank sprite here.
        SpriteRenderer art = area.AddComponent<SpriteRenderer>();
        MapPattern mp = area.AddComponent<MapPattern>();
        // Every map and tile slot points at the one renderer.
        mp.Map0 = mp.Map1 = mp.Map2 = mp.Map3 = mp.Map4 = mp.Map5 = art;
        mp.Map0Tile = mp.Map1Tile = mp.Map2Tile = mp.Map3Tile = mp.Map4Tile = mp.Map5Tile = art;
        mp.UpStair = mp.Stair = new[] { art };
        mp.MapTileCollider = new[] { area.AddComponent<BoxCollider2D>() };
        Fill(mp, 4);
        heroPos = Obj(name + "_HeroPos", area);
        // The hero point lies 5 left of the area's middle.
        heroPos.transform.localPosition = new Vector3(-5, 0, 0);
        GameObject[] enemies = new GameObject[5];
        if (jocja)
        {
            JocjaPattern p = area.AddComponent<JocjaPattern>();
            p.JocjaPattrenAni = ani;
            p.Frame = new GameObject[5];
            // Six pieces stand at x -3, -1.5, 0, 1.5, 3 and 4.5; only the first five carry an
            // enemy and a frame, and p.Map must already hold six slots because it is not allocated
            // here.
            for (int i = 0; i < 6; i++)
            {
                p.Map[i] = Obj(name + "_Map" + i, area);
                p.Map[i].transform.localPosition = new Vector3(-3 + i * 1.5f, 0, 0);
                if (i < 5)
                {
                    // An enemy sits at its piece's origin, so moving the piece moves its enemy.
                    enemies[i] = Enemy(name + "_Enemy" + i, p.Map[i], 0);
                    p.Frame[i] = Anim(name + "_Frame" + i, area);
                }
            }
            p.Enemy = enemies;
        }
        else
        {
            NinjaMapPattern p = area.AddComponent<NinjaMapPattern>();
            p.NinjaPattrenAni = ani;
            p.UpStairObject = Obj("UpStairObject", area, false);
            for (int i = 0; i < 5; i++)
                enemies[i] = Enemy(name + "_Enemy" + i, area, -3 + i * 1.5f);
            p.Enemy = enemies;
        }
        MapMove move = area.AddComponent<MapMove>();
        move.Max = 3600;
        move.Position_Y_Power_min = 1;
        move.Position_Y_Power_max = 10;
        return area;
    }

    static GameObject Enemy(string name, GameObject parent, float x)
    {
        GameObject e = Obj(name, parent);
        e.transform.localPosition = new Vector3(x, 0, 0);
        e.AddComponent<SpriteRenderer>();
        e.AddComponent<Animator>();
        // This enemy collider is not a trigger, unlike the enemies in Play2.
        e.AddComponent<BoxCollider2D>();
        Fill(e.AddComponent<EnemySpriteChange>(), 2);
        e.AddComponent<Enemy>();
        return e;
    }

    static GameObject Anim(string name, GameObject parent, bool active = true)
    {
        // Objects start active unless the caller passes false, as the hidden effect and pots do.
        GameObject go = Obj(name, parent, active);
        go.AddComponent<Animator>();
        return go;
    }

    // A button whose image the script fills (Button.image).
    static Button Btn(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        // The Image is added before the Button, so the Button sits on an object that already has a
        // graphic.
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }
}
