/*
 * Builds the Play2 scene: data and service objects, a camera that follows the hero, five map
 * sections with their enemies, the hero with its slash zone, and GM2 with its hidden panels. Every
 * reference is set by plain field assignment, and each script is passed to Fill only after its own
 * fields are set. The order matters: the map loop creates the hero points, the hero is then
 * parented to section 0's point, and the camera's player is set from the hero before Fill(follow).
 * Panels that hold other panels, such as MissionClearGUI with UnlockCheck and UnlockGUI, are built
 * inside-out before being handed to GM2.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Play2: mission and endless runs. MapController holds five map sections 6.6 apart, each with six
    // scroll pieces (piece k at x = k); piece 0 carries the hero's point, pieces 1-5 one enemy each, and a
    // `Stop` ends the section. The hero's slash zone IlSumCheck lies over its own section's five enemies,
    // so a piece moved out of line (`move Map0_3 3 1`) takes its enemy out of the zone.
    static void Play2()
    {
        Obj<MivolorDataCheck>("MivolorDataCheck");
        Obj<NinjaDataCheck>("NinjaDataCheck");
        Obj<GPGSManager>("GPGSManager");
        // The one Admob object is shared by GM2, the mission clear panel and both ad fields of the
        // result panel.
        GameObject admob = Obj<AdmobManager>("Admob").gameObject;
        MissionDataCheck mission = Obj<MissionDataCheck>("MissionDataCheck");

        GameObject cam = Obj("Main Camera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioListener>();
        CameraFollow follow = cam.AddComponent<CameraFollow>();
        follow.LimitMove = 2;
        follow.Speed = 1;
        follow.minXAndY = new Vector2(-20, 0);
        follow.maxXAndY = new Vector2(1000, 0);

        MapController map = Obj<MapController>("MapController");
        map.JocjaMap = new GameObject[5];
        map.HeroJocjaPos = new GameObject[5];
        map.MapColor = new[] { Color.white, Color.gray, Color.red, Color.blue };
        // Section s sits at local x -3.06 + 6.6·s: -3.06, 3.54, 10.14, 16.74 and 23.34.
        for (int s = 0; s < 5; s++)
        {
            GameObject sec = Obj("JocjaMap" + s, map.gameObject);
            sec.transform.localPosition = new Vector3(-3.06f + s * 6.6f, 0, 0);
            JocJaPattern2 jp = sec.AddComponent<JocJaPattern2>();
            jp.JocjaPattrenAni = sec.AddComponent<Animator>();
            jp.MapSprite = new SpriteRenderer[6];
            jp.Stair = new GameObject[6];
            jp.Enemy = new GameObject[5];
            jp.EnemyPos = new GameObject[5];
            for (int k = 0; k < 6; k++)
            {
                // jp.Map is indexed without being allocated here, so it must already hold at least
                // six slots.
                GameObject piece = jp.Map[k] = Obj("Map" + s + "_" + k, sec);
                // Piece k sits at section-local x = k, so a section's pieces span x 0 to 5.
                piece.transform.localPosition = new Vector3(k, 0, 0);
                jp.MapSprite[k] = piece.AddComponent<SpriteRenderer>();
                jp.Stair[k] = Obj<SpriteRenderer>("Stair", piece).gameObject;
                jp.Stair[k].transform.localPosition = new Vector3(0, -0.82f, 0);
                // Piece 0 holds only the hero point at y 0.44; the continue skips the enemy, so
                // pieces 1 to 5 fill enemy slots 0 to 4.
                if (k == 0)
                {
                    jp.HeroObject = map.HeroJocjaPos[s] = Obj("HeroPos" + s, piece);
                    jp.HeroObject.transform.localPosition = new Vector3(0, 0.44f, 0);
                    continue;
                }
                GameObject pos = jp.EnemyPos[k - 1] = Obj("EnemyPos", piece);
                // Each enemy hangs 0.42 below its piece, at section-local (k, -0.42), the band
                // that the slash zone covers.
                pos.transform.localPosition = new Vector3(0, -0.42f, 0);
                // Names carry the section and the slot, so piece Map2_4 holds Enemy2_3.
                GameObject enemy = jp.Enemy[k - 1] = Obj("Enemy" + s + "_" + (k - 1), pos);
                enemy.tag = "Enemy";
                enemy.AddComponent<SpriteRenderer>();
                enemy.AddComponent<Animator>();
                enemy.AddComponent<BoxCollider2D>().isTrigger = true;
                Fill(enemy.AddComponent<EnemySpriteChange>(), 2);
                Fill(enemy.AddComponent<Enemy2>());
            }
            // Each section has a single frame object.
            jp.Frame = new[] { Obj("Frame", sec) };
            GameObject stop = Obj("Stop", sec);
            stop.tag = "Stop";
            // The stop sits at x 5.8, past the last piece at x 5, and at the hero point's height
            // 0.44.
            stop.transform.localPosition = new Vector3(5.8f, 0.44f, 0);
            stop.AddComponent<BoxCollider2D>().isTrigger = true;
            map.JocjaMap[s] = Fill(jp, 5).gameObject;
        }

        // The hero stands on section 0's point; its zone covers x 0.5..5.5 at the enemies' height.
        GameObject heroGo = map.HeroObject = Obj("Hero2", map.HeroJocjaPos[0]);
        // The hero's box is 0.5 wide and 1 high, centred on the hero point.
        heroGo.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 1);
        Hero2 hero = heroGo.AddComponent<Hero2>();
        hero.MainCamera = cam;
        follow.player = heroGo.transform;
        Fill(follow);
        GameObject sprite = hero.HeroSprite = Obj("HeroSprite", heroGo);
        sprite.AddComponent<Animator>();
        sprite.AddComponent<AudioSource>();
        sprite.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 1);
        sprite.AddComponent<Rigidbody2D>();
        HeroSpriteChange look = sprite.AddComponent<HeroSpriteChange>();
        SpriteRenderer[] parts = new SpriteRenderer[4];
        for (int i = 0; i < 4; i++)
            parts[i] = Obj<SpriteRenderer>("Part" + i, sprite);
        // All six pose fields share one array of the same four renderers, so a change to an
        // element through one field shows through every other.
        look.Idle = look.Die = look.Jump = look.Run = look.Attack = look.Win = parts;
        Fill(look);
        hero.IlSumCheck = Obj("IlSumCheck", heroGo, false);
        // Relative to the hero at section-local (0, 0.44), the zone centres on (3, -0.42); at 5 by
        // 0.2 it spans x 0.5..5.5 and y -0.52..-0.32, so "move Map0_3 3 1" lifts Enemy0_2 to y
        // 0.58, out of the zone.
        hero.IlSumCheck.transform.localPosition = new Vector3(3, -0.86f, 0);
        BoxCollider2D zone = hero.IlSumCheck.AddComponent<BoxCollider2D>();
        zone.size = new Vector2(5, 0.2f);
        zone.isTrigger = true;
        hero.HeroMivolorEffect = Obj<Animator>("HeroMivolorEffect", heroGo, false).gameObject;
        Fill(hero.HeroMivolorEffect.AddComponent<HeroMivolorSpriteChange>(), 11);   // its clip calls SprtieChange
        Obj<ParticleSystem>("Sparks", hero.HeroMivolorEffect).gameObject.AddComponent<CFX_ShurikenThreadFix>();
        Obj<TrailRenderer>("Trail", sprite).gameObject.AddComponent<TrailSort>();
        Fill(hero);
        Fill(map, 5);

        // GM2 and its panels (panels start hidden; GM2 opens them).
        GameObject gmGo = Obj("GM2");
        GM2 gm = gmGo.AddComponent<GM2>();
        Fill(gmGo.AddComponent<BackBtn>());
        MnCountGUI mn = gmGo.AddComponent<MnCountGUI>();
        gmGo.AddComponent<DragMoving>();
        gm.Admob = admob;
        gm.InGameBGM = gmGo.AddComponent<AudioSource>();
        gm.GameStartGUI = Obj("GameStartGUI", gmGo, false);
        Obj<Text>("StageText", gm.GameStartGUI).gameObject.AddComponent<StageNoCheck>();
        gm.MissionInfoGUI = Obj("MissionInfoGUI", gmGo, false);
        mission.MissionInfoText = Obj<Text>("MissionInfoText", gm.MissionInfoGUI);
        // MissionText sits directly under GM2 and stays visible, while MissionInfoText lies inside
        // the hidden MissionInfoGUI.
        mission.MissionText = Obj<Text>("MissionText", gmGo);
        gm.TutorialBox = new GameObject[4];
        for (int i = 0; i < 4; i++)
            gm.TutorialBox[i] = Obj("TutorialBox" + i, gmGo, false);
        // Only the first of the four tutorial boxes carries InGameTutorial.
        Fill(gm.TutorialBox[0].AddComponent<InGameTutorial>());
        gm.FeverMark = new GameObject[3];
        for (int i = 0; i < 3; i++)
            gm.FeverMark[i] = Obj("FeverMark" + i, gmGo, false);
        gm.NextAreaGUI = Fill(Obj<NextBattleGUI>("NextAreaGUI", gmGo, false)).gameObject;
        gm.RoundTime = Fill(Obj<RoundTimeGUI>("RoundTime", gmGo), 3).gameObject;
        gm.RoundText = Obj<Text>("RoundText", gmGo);
        TapToSlash tap = Obj<TapToSlash>("Finger", gmGo, false);
        // The finger object serves as the TapToSlash script's own object, its Finger field and
        // GM2's Finger alike.
        tap.Finger = gm.Finger = tap.gameObject;
        tap.InfoText = new[] { "SWIPE TO SLASH!" };
        Fill(tap);
        gm.NinjaIssnButtonGUI = Obj<Button>("NinjaIssnButtonGUI", gmGo, false).gameObject;
        gm.BottomButtons = Obj("BottomButtons", gmGo, false);
        Slow slow = Fill(Obj<Slow>("Slow", gm.BottomButtons));
        // SlowButton is read from the Slow that Fill returns, so this Wire has to come after
        // Fill(slow).
        Wire(slow.SlowButton.gameObject, slow, "SlowStart");
        Wire(gm.NinjaIssnButtonGUI, gm, "SuperMivolor");
        CautionGUI caution = Obj<CautionGUI>("CautionGUI", gmGo, false);
        caution.CautionColor = new[] { Color.clear, Color.red, Color.white };
        gm.CautionGUI = Fill(caution).gameObject;

        Limitime limit = Obj<Limitime>("TimeBar", gmGo, false);
        limit.gameObject.AddComponent<AudioSource>();
        limit.LimitTimeBonus = Obj<Text>("LimitTimeBonus", limit.gameObject, false).gameObject;
        limit.Caution = new[] { Color.green, Color.yellow, Color.red, new Color(1, 0, 1, 1) };
        gm.TimeBar = Fill(limit).gameObject;

        gm.MNCountGUI = Obj("MNCountGUI", gmGo);
        mn.MNCountText = Obj<Text>("MNCountText", gm.MNCountGUI);

        IlsumGUI ilsum = Obj<IlsumGUI>("IlSumGUI", gmGo, false);
        // One Fade object is shared by the slash result panel and GM2.
        ilsum.Fade = gm.Fade = Obj("Fade", gmGo, false);
        ilsum.Ani = ilsum.gameObject.AddComponent<Animator>();
        ilsum.JudgeName = new[] { "MISS", "GOOD", "GREAT", "PERFECT", "SUPER MIVOLOR" };
        gm.IlSumGUI = Fill(ilsum).gameObject;
        gm.IlSumComboText = Obj<Text>("IlSumComboText", gm.IlSumGUI);
        CoinAction coins = Obj<CoinAction>("Coins", gm.IlSumGUI);
        coins.DefaultSpeed = 5;
        coins.Coin = new GameObject[5];
        // The five coin positions start as zero vectors.
        coins.CoinPosition = new Vector3[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject coin = coins.Coin[i] = Obj("Coin" + i, coins.gameObject, false);
            coin.AddComponent<CoinMoving>();
            Coinani spin = coin.AddComponent<Coinani>();
            spin.coin = coin.AddComponent<SpriteRenderer>();
            Fill(spin, 4);
        }

        gm.ContinueGUI = Fill(Obj<Continue2GUI>("ContinueGUI", gmGo, false)).gameObject;
        // The game over panel is only a SceneMove object.
        gm.GameOverGUI = Obj<SceneMove>("GameOverGUI", gmGo, false).gameObject;

        MissionClearGUI clear = Obj<MissionClearGUI>("MissionClearGUI", gmGo, false);
        clear.gameObject.AddComponent<SceneMove>();
        clear.AdMob = admob;
        clear.MnCountGUI = gm.MNCountGUI;
        clear.BottomButton = Obj("BottomButton", clear.gameObject, false);
        clear.NextButton = Obj("NextButton", clear.BottomButton);
        UnlockCheck unlock = Obj<UnlockCheck>("UnlockCheck", clear.gameObject, false);
        // The unlock record is sized by LobbyNinjas, the eleven ninja rows, as in the lobby's
        // UnlockCheck.
        unlock.UnlockedDone = new int[LobbyNinjas];
        unlock.UnlockGUI = Fill(Obj<UnlockGUI>("UnlockGUI", clear.gameObject, false)).gameObject;
        clear.UnlockCheck = unlock.gameObject;
        gm.MissionClearGUI = Fill(clear, 3).gameObject;

        Result_GAME result = Obj<Result_GAME>("ResultGUI", gmGo, false);
        result.gameObject.AddComponent<SceneMove>();
        result.AdMob = result.Admob = admob;
        result.MnCountGUI = gm.MNCountGUI;
        result.TotalEXPGUI = Fill(Obj<TotalEXPGUI>("TotalEXPGUI", result.gameObject)).gameObject;
        gm.ResultGUI = Fill(result).gameObject;
        // GM2 is filled last, after every panel and text it refers to has been assigned.
        Fill(gm, 2);

        // The ad check is created after GM2 and points at the continue panel.
        Obj<UnityAdsCheck>("UnityAdsCheck").Continue2GUI = gm.ContinueGUI;
    }
}
