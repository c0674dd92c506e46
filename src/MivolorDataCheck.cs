/*
 * Keeps the player's saved progress in memory: coins, levels, per-theme star and clear records,
 * best combos and rounds, ad counts and kill totals. Awake registers the singleton and derives
 * TotalStageNo from the saved theme and stage. Start loads every record from PlayerPrefs and then
 * the MivolorLevel data asset. After a round, StarGet (run by MissionSaveData) sets CurrentStarGet
 * and GoldCheck turns it into coins. The Best checks keep the higher of the new and stored
 * records, writing each change back to PlayerPrefs.
 */
using UnityEngine;

public class MivolorDataCheck : MonoBehaviour
{
    private static MivolorDataCheck _instance;

    public int TotalStageNo;
    /// <summary>
    /// Per-theme sum of stars, filled by StarCount from the five star arrays.
    /// </summary>
    public int[] ThemeStarCount = new int[99];
    public int rhkdrhwprj;
    public int BuyedShopItemNo;
    public int BuyedAdsGoldGetCount;
    public bool TimePause;
    public int BossNo;
    public int SceneNo;
    public int UnlockedNo;
    public int[] BossClear = new int[99];
    public int[] InfinityOpen = new int[99];
    public int[] BestStageClear = new int[99];
    public int[] OpenTheme = new int[99];
    public int AdsViewCount;
    public int HeroNo;
    public float[] DefaultMapSpeed;
    public float[] MaxMapSpeed;
    /// <summary>
    /// StarGet subtracts this from the mission's RoundTime to get MissionClearTime, the value the
    /// star thresholds are tested against.
    /// </summary>
    public float ClearTime = 0;
    public float MissionClearTime = 0;

    public int StageNo;
    public int[] Theme0StageClear = new int[99];
    public int[] Theme1StageClear = new int[99];
    public int[] Theme2StageClear = new int[99];
    public int[] Theme3StageClear = new int[99];
    public int[] Theme4StageClear = new int[99];
    public int[] Theme0StarValue = new int[99];
    public int[] Theme1StarValue = new int[99];
    public int[] Theme2StarValue = new int[99];
    public int[] Theme3StarValue = new int[99];
    public int[] Theme4StarValue = new int[99];
    public float[] Theme0ClearTime = new float[99];
    public float[] Theme1ClearTime = new float[99];
    public int CurrentStarGet = 0;
    private int _bestStar = 0;

    /// <summary>
    /// BestMivolorComboCheck records this count minus one as the theme's best.
    /// </summary>
    public int CurrentIlSumCombo = 0;
    public int[] BestIlSumCombo = new int[99];

    public int AdsWatchingCount = 0;

    public int CurrentSuperMivolorCount = 0;
    public int CurrentPerfectCount = 0;
    public int CurrentGameRoundNo;

    public int GetGold = 0;
    private int _starCount = 0;
    public int TotalIISum = 0;

    public int TotalPlayCount = 0;
    public int TotalKill = 0;
    public int BestKill = 0;
    /// <summary>
    /// TotalKillCheck adds this to TotalKill and saves the result.
    /// </summary>
    public int CurrentKill = 0;
    public int GradeLevel = 0;
    public int MNCount; //금화 수치

    public int MivolorLevel;
    public bool IsBest;

    public int LastEXP;
    public int NinjaLevel;

    public int CurrentThemeNo = 0; //현재 플레이하고있는 테마

    private MivolorLevel MivolorLevelData;

    public static MivolorDataCheck Instance
    {
        get
        {
            if (!_instance)
            {
            }
            // Returns the instance set by the latest Awake, which is null before any Awake.
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
        CurrentGameRoundNo = 1;
        CurrentThemeNo = PlayerPrefs.GetInt("CurrentThemeNo");
        StageNo = PlayerPrefs.GetInt("StageNo");
        // Stages are numbered 21 per theme: theme 2, stage 3 gives 3 + 42 = 45, the id used for
        // MissionDataCheck lookups.
        TotalStageNo = StageNo + (CurrentThemeNo * 21);
    }

    void Start()
    {
        DataLoading();
        // GetData depends on this asset, so it can only be used after Start has run.
        MivolorLevelData = Resources.Load("GameData/MivolorLevel") as MivolorLevel;
    }

    public void Adview()
    {
        // ADSViewCounting does the same increment and save.
        AdsViewCount++;
        PlayerPrefs.SetInt("AdsViewCount", AdsViewCount);
    }

    /// <summary>
    /// Works out the stars, keeps the stored count only if the new one is higher, and marks this
    /// stage and the next as cleared. Only theme 0 also writes a better count to the in-memory star
    /// array; the other themes change PlayerPrefs only.
    /// </summary>
    public void MissionSaveData()
    {
        StarGet();

        switch (CurrentThemeNo)
        {
            case 0:
            {
                // PlayerPrefs.GetInt gives 0 for a missing key, so the first clear with at least
                // one star is stored.
                if (CurrentStarGet > PlayerPrefs.GetInt("Theme0StarValue_" + StageNo))
                {
                    Theme0StarValue[StageNo] = CurrentStarGet;
                    PlayerPrefs.SetInt("Theme0StarValue_" + StageNo, CurrentStarGet);
                }

                PlayerPrefs.SetInt("Theme0StageClear_" + StageNo, 1);
                // The following stage's clear flag is set as well, so it reads as cleared on the
                // next load even before it is played.
                PlayerPrefs.SetInt("Theme0StageClear_" + (StageNo + 1), 1);
                Debug.Log("Theme0StarValue_" + StageNo + ":  :" + Theme0StarValue[StageNo]);
                break;
            }
            case 1:
            {
                if (CurrentStarGet > PlayerPrefs.GetInt("Theme1StarValue_" + StageNo))
                {
                    PlayerPrefs.SetInt("Theme1StarValue_" + StageNo, CurrentStarGet);
                }

                PlayerPrefs.SetInt("Theme1StageClear_" + StageNo, 1);
                PlayerPrefs.SetInt("Theme1StageClear_" + (StageNo + 1), 1);
                Debug.Log("Theme1StarValue_" + StageNo + ":  :" + Theme1StarValue[StageNo]);
                break;
            }
            case 2:
            {
                if (CurrentStarGet > PlayerPrefs.GetInt("Theme2StarValue_" + StageNo))
                {
                    PlayerPrefs.SetInt("Theme2StarValue_" + StageNo, CurrentStarGet);
                }

                PlayerPrefs.SetInt("Theme2StageClear_" + StageNo, 1);
                PlayerPrefs.SetInt("Theme2StageClear_" + (StageNo + 1), 1);
                Debug.Log("Theme2StarValue_" + StageNo + ":  :" + Theme2StarValue[StageNo]);
                break;
            }
            case 3:
            {
                if (CurrentStarGet > PlayerPrefs.GetInt("Theme3StarValue_" + StageNo))
                {
                    PlayerPrefs.SetInt("Theme3StarValue_" + StageNo, CurrentStarGet);
                }

                PlayerPrefs.SetInt("Theme3StageClear_" + StageNo, 1);
                PlayerPrefs.SetInt("Theme3StageClear_" + (StageNo + 1), 1);
                Debug.Log("Theme3StarValue_" + StageNo + ":  :" + Theme3StarValue[StageNo]);
                break;
            }
            case 4:
            {
                if (CurrentStarGet > PlayerPrefs.GetInt("Theme4StarValue_" + StageNo))
                {
                    PlayerPrefs.SetInt("Theme4StarValue_" + StageNo, CurrentStarGet);
                }

                PlayerPrefs.SetInt("Theme4StageClear_" + StageNo, 1);
                PlayerPrefs.SetInt("Theme4StageClear_" + (StageNo + 1), 1);
                Debug.Log("Theme4StarValue_" + StageNo + ":  :" + Theme4StarValue[StageNo]);
                break;
            }
        }
    }

    /// <summary>
    /// MissionClearTime is RoundTime minus ClearTime; for example, 60 - 45 = 15. With Star3 = 10,
    /// Star2 = 20 and Star1 = 30, a time of 8 or 11 gives 3 stars, 15 gives 2, 25 gives 1 and 32
    /// gives none.
    /// </summary>
    public void StarGet()
    {
        MissionClearTime = MissionDataCheck.Instance.GetData(TotalStageNo).RoundTime - ClearTime;
        // Resetting to 0 first means a time above Star1 + 1 gives no stars instead of keeping the
        // previous round's value.
        CurrentStarGet = 0;
        if (MissionClearTime <= MissionDataCheck.Instance.GetData(TotalStageNo).Star3 + 1)
        {
            CurrentStarGet = 3;
        }
        else if (MissionDataCheck.Instance.GetData(TotalStageNo).Star3 + 1 < MissionClearTime &&
                 MissionClearTime <= MissionDataCheck.Instance.GetData(TotalStageNo).Star2 + 1)
        {
            CurrentStarGet = 2;
        }
        else if (MissionDataCheck.Instance.GetData(TotalStageNo).Star2 + 1 < MissionClearTime &&
                 MissionClearTime <= MissionDataCheck.Instance.GetData(TotalStageNo).Star1 + 1)
        {
            CurrentStarGet = 1;
        }
    }

    public void GoldCheck()
    {
        // Theme 2 at round 5 gives 2 × 3 = 6; rounds 1 and 0 would go negative and are clamped to
        // 0, and theme 0 always gives 0.
        int RoundNo = CurrentThemeNo * (CurrentGameRoundNo - 2);
        if (RoundNo < 0)
        {
            RoundNo = 0;
        }

        Debug.Log("돈계산" + RoundNo);
        if (MissionDataCheck.Instance.GetData(TotalStageNo).MissionType != "Muhan")
        {
            // Integer division: theme 1, stage 7 gives 8 / 5 + 1 = 2, so 3 stars earn 2 × 3 × 25 =
            // 150 times the hero's coinBonus. It reads CurrentStarGet as StarGet last left it.
            GetGold = ((CurrentThemeNo + StageNo) / 5 + 1) * CurrentStarGet * 25 *
                      Hero2.Instance.GetData(MivolorDataCheck.Instance.HeroNo).coinBonus;
        }
        else
        {
            GetGold = RoundNo * 50 * Hero2.Instance.GetData(MivolorDataCheck.Instance.HeroNo).coinBonus;
        }

        // Coins are added and saved first, then kills are totalled, then GM2 is told to refresh
        // its coin count.
        GoldCount(GetGold);
        TotalKillCheck();
        GM2.Instance.MnCounting();
    }

    public void AdsGold(int _value)
    {
        // Unlike GoldCount this does not write MNCount to PlayerPrefs; it is saved the next time
        // GoldCount or SaveData runs.
        MNCount += _value;
        GM2.Instance.MnCounting();
    }

    public MivolorLevel.Attribute GetData(int id)
    {
        MivolorLevel.Attribute data = MivolorLevelData.list.Find(obj => { return obj.id == id; });
        return data;
    }

    public void GoldCount(int _value)
    {
        MNCount = MNCount + _value;
        PlayerPrefs.SetInt("MNCount", MNCount);
    }

    public void BestMivolorComboCheck()
    {
        if (CurrentIlSumCombo > 0)
        {
            // A combo of 5 is stored as 4, and only when that beats the theme's best.
            if (CurrentIlSumCombo-1 > BestIlSumCombo[CurrentThemeNo])
            {
                BestIlSumCombo[CurrentThemeNo] = CurrentIlSumCombo-1;
                PlayerPrefs.SetInt("BestIlSumCombo_" + CurrentThemeNo, BestIlSumCombo[CurrentThemeNo]);
                IsBest = true;
            }
        }
    }

    public void BestCheck()
    {
        Debug.Log("베스트  => " + BestStageClear[CurrentThemeNo]);
        // CurrentGameRoundNo starts at 1 in Awake, so this branch runs unless something has set it
        // to 0 or below.
        if (CurrentGameRoundNo > 0)
        {
            if (CurrentGameRoundNo > BestStageClear[CurrentThemeNo])
            {
                BestStageClear[CurrentThemeNo] = CurrentGameRoundNo;
                Debug.Log("CurrentThemeNo" + CurrentThemeNo);
                PlayerPrefs.SetInt("BestStageClear_" + CurrentThemeNo, BestStageClear[CurrentThemeNo]);
                IsBest = true;
                // Only a new best is sent to the leaderboard, under the current theme.
                GPGSManager.Instance.SetLeaderBoardScore(BestStageClear[CurrentThemeNo], CurrentThemeNo);
            }
        }
    }


    public void TotalKillCheck()
    {
        TotalKill = TotalKill + CurrentKill;
        PlayerPrefs.SetInt("TotalKill", TotalKill);
    }

    public void SaveData()
    {
        PlayerPrefs.SetInt("MNCount", MNCount);
        PlayerPrefs.SetInt("LastEXP", LastEXP);
        PlayerPrefs.SetInt("NinjaLevel", NinjaLevel);
        // Runs the combo check after saving, so a new best combo is stored under its own key too.
        BestMivolorComboCheck();
    }

    public void ADSViewCounting()
    {
        AdsViewCount++;
        PlayerPrefs.SetInt("AdsViewCount", AdsViewCount);
    }

    public void SaveOpenThemeData(int _no)
    {
        PlayerPrefs.SetInt("OpenTheme_" + _no, 1);
    }

    private void DataLoading()
    {
        MNCount = PlayerPrefs.GetInt("MNCount");
        // The saved level is read; when none was saved the level starts at 1.
        if (PlayerPrefs.GetInt("MivolorLevel") == 0)
        {
            MivolorLevel = 1;
        }
        else
        {
            MivolorLevel = PlayerPrefs.GetInt("MivolorLevel");
        }

        // OpenTheme, BestIlSumCombo and BestStageClear each have 99 slots, read one key per slot.
        for (int i = 0; i < OpenTheme.Length; i++)
        {
            OpenTheme[i] = PlayerPrefs.GetInt("OpenTheme_" + i);
            BestIlSumCombo[i] = PlayerPrefs.GetInt("BestIlSumCombo_" + i);
            BestStageClear[i] = PlayerPrefs.GetInt("BestStageClear_" + i);
        }

        AdsViewCount = PlayerPrefs.GetInt("AdsViewCount");

        // Theme 0 is open after every load, whatever was saved.
        OpenTheme[0] = 1;
        HeroNo = PlayerPrefs.GetInt("HeroNo");

        BestKill = PlayerPrefs.GetInt("BestKill");
        TotalIISum = PlayerPrefs.GetInt("TotalIlSum");
        GradeLevel = PlayerPrefs.GetInt("GradeLevel");
        TotalPlayCount = PlayerPrefs.GetInt("TotalPlayCount");
        TotalKill = PlayerPrefs.GetInt("TotalKill");
        LastEXP = PlayerPrefs.GetInt("LastEXP");
        NinjaLevel = PlayerPrefs.GetInt("NinjaLevel");

        // 99 matches the size of every per-stage array declared above.
        for (int i = 0; i < 99; i++)
        {
            Theme0StarValue[i] = PlayerPrefs.GetInt("Theme0StarValue_" + i);
            Theme1StarValue[i] = PlayerPrefs.GetInt("Theme1StarValue_" + i);
            Theme2StarValue[i] = PlayerPrefs.GetInt("Theme2StarValue_" + i);
            Theme3StarValue[i] = PlayerPrefs.GetInt("Theme3StarValue_" + i);
            Theme4StarValue[i] = PlayerPrefs.GetInt("Theme4StarValue_" + i);
            Theme0StageClear[i] = PlayerPrefs.GetInt("Theme0StageClear_" + i);
            Theme1StageClear[i] = PlayerPrefs.GetInt("Theme1StageClear_" + i);
            Theme2StageClear[i] = PlayerPrefs.GetInt("Theme2StageClear_" + i);
            Theme3StageClear[i] = PlayerPrefs.GetInt("Theme3StageClear_" + i);
            Theme4StageClear[i] = PlayerPrefs.GetInt("Theme4StageClear_" + i);

            InfinityOpen[i] = PlayerPrefs.GetInt("InfinityOpen_" + i);
            BossClear[i] = PlayerPrefs.GetInt("BossClear_" + i);
        }

        rhkdrhwprj = PlayerPrefs.GetInt("rhkdrhwprj");
        // StarCount must follow the star-array loads above, since it sums them.
        StarCount();


        // These unlock flags are set in memory only and are not written back to PlayerPrefs.
        Theme0StageClear[20] = 1;
        InfinityOpen[0] = 1;

        Debug.Log("에리어2개수" + ThemeStarCount[1]);
        Theme1StageClear[1] = 1;
        Theme2StageClear[1] = 1;

        AdsViewCount = PlayerPrefs.GetInt("AdsViewCount");
        BuyedAdsGoldGetCount = PlayerPrefs.GetInt("BuyedAdsGoldGetCount");
    }

    private void StarCount()
    {
        // Adds onto ThemeStarCount, so the totals are right only when the counts start at zero, as
        // they do on this single load; stars 3, 2 and 0 in theme 0 give 5.
        for (int i = 0; i < Theme0StarValue.Length; i++)
        {
            ThemeStarCount[0] = ThemeStarCount[0] + Theme0StarValue[i];
            ThemeStarCount[1] = ThemeStarCount[1] + Theme1StarValue[i];
            ThemeStarCount[2] = ThemeStarCount[2] + Theme2StarValue[i];
            ThemeStarCount[3] = ThemeStarCount[3] + Theme3StarValue[i];
            ThemeStarCount[4] = ThemeStarCount[4] + Theme4StarValue[i];
        }
    }
}
