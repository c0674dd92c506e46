/*
 * Shows five mission tracks and their rewards, each driven by a mission id saved in PlayerPrefs:
 * play count, stage number, total kills, TotalIISum and best combo. Each track has its own id
 * block (1–10, 101–120, 201–210, 301–310 and 401–410), and a saved 0 maps to the block's first id.
 * Each check reads the saved id, looks up that row's goal in the MissionList asset and compares it
 * with a stat from Hero or GM. It then sets the button's fill, interactivity and text. Each claim
 * handler advances the id, saves it and reruns its own check, so a check must have run before its
 * claim.
 */
using UnityEngine;
using UnityEngine.UI;

//미션

public class Mission : MonoBehaviour {

    /// <summary>
    /// Loaded from Resources on every enable. GetData looks up every mission id used below in this
    /// asset's list.
    /// </summary>
    MissionList MissionList;
    /// <summary>
    /// Its StageClear component's GoldTexting receives the gold paid by the play, kill and
    /// TotalIISum claims.
    /// </summary>
    public GameObject StageClearGUI;

    public Button PlayTimeButton;
    public Text PlayTimeMissionText;
    /// <summary>
    /// The next unclaimed play-count id, in the range 1..10. Each check reloads it from
    /// PlayerPrefs, so the saved value is what carries progress between calls.
    /// </summary>
    private int _nextPlayTimeMissionNo;

    public Button StageClearButton;
    public Text StageClearMissionText;
    public GameObject StageClearItem;
    /// <summary>
    /// The next stage-clear id, 101..120. This track has twenty steps, while the other four have
    /// ten.
    /// </summary>
    private int _nextStageClearMissionNo;

    public Button TotalKillButton;
    public Text TotalKillMissionText;
    private int _nextTotalKillMissionNo;

    public Button TotalMivolorButton;
    public Text TotalMivolorMissionText;
    private int _nextTotalMivolorMissionNo;

    public Button BestMivolorComboButton;
    public Text BestMivolorComboMissionText;
    private int _nextBestMivolorComboMissionNo;
    public GameObject BestMivolorComboItem;

    public GameObject MissionClearGUI;
    public Text ReportText;
    public Text ReportNameText;

    public Text GradeText;
    private int _gradeValue;

    /// <summary>
    /// Set true whenever any check finds its goal met. Nothing in this class sets it back to false,
    /// so it stays true after the reward is claimed.
    /// </summary>
    public bool IsMissionDone;

    /// <summary>
    /// Reloading the asset and rechecking on every enable updates the buttons for stats that
    /// changed while the panel was hidden.
    /// </summary>
    void OnEnable()
    {
        MissionList = Resources.Load("GameData/MissionList") as MissionList;
        MissionCheck();
    }
	
    public void MissionCheck()
    {
        PlayTimeMissionCheck();
        StageClearMissionCheck();
        TotalKillMissionCheck();
        TotalMivolorMissionCheck();
        BestMivolorComboMissionCheck();
    }

    /// <summary>
    /// A linear search by id that returns the first match, so a duplicate id hides any later entry
    /// with the same id.
    /// </summary>
    public MissionList.Attribute GetData(int id)
    {
        MissionList.Attribute found = MissionList.list.Find(p => p.id == id);
        return found;
    }

    public void PlayTimeMissionCheck()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, which is why 0 is treated
        // as no progress and mapped to the first id.
        _nextPlayTimeMissionNo = PlayerPrefs.GetInt("_nextPlayTimeMissionNo");
        if (_nextPlayTimeMissionNo == 0)
        {
            _nextPlayTimeMissionNo = 1;
        }
        Debug.Log("_nextPlayTimeMissinNo" + _nextPlayTimeMissionNo);
        // Claiming mission 10 saves 11. The field is pulled back to 10 in memory while PlayerPrefs
        // keeps 11, so every later check lands here again.
        if (_nextPlayTimeMissionNo >= 11)
        {
            _nextPlayTimeMissionNo = 10;
            PlayTimeButton.image.fillAmount = 1;
            PlayTimeButton.interactable = false;
            PlayTimeMissionText.text = string.Format("All CLEAR!");
        }
        else
        {
            int goal = GetData(_nextPlayTimeMissionNo).goalValue;
            // Casting to float before dividing avoids integer division: 20 plays against a goal of
            // 50 gives 0.4, not 0.
            float fillValue = (float)Hero.Instance.TotalPlayCount / goal;

            if (fillValue >= 1)
            {
                fillValue = 1;
            }

            // This compares the raw counts rather than fillValue, so the button becomes claimable
            // exactly when the count reaches the goal, for example 50 of 50.
            if (Hero.Instance.TotalPlayCount < goal)
            {
                PlayTimeButton.image.fillAmount = fillValue;
                PlayTimeButton.interactable = false;
                PlayTimeMissionText.text = "" + Hero.Instance.TotalPlayCount + "/" + goal;
            }
            else
            {
                IsMissionDone = true;
                PlayTimeButton.image.fillAmount = 1;
                // Only this branch makes the button interactable, so a claim handler can only be
                // reached after its check has seen the goal met.
                PlayTimeButton.interactable = true;
                PlayTimeMissionText.text = string.Format("GET " + GetData(_nextPlayTimeMissionNo).getGold + "G");
            }
        }
    }

    public void GetPlayTimeMissionGold()
    {
        // The gold is looked up before the increment. Reversing the order would pay the next
        // mission's reward instead.
        StageClearGUI.GetComponent<StageClear>().GoldTexting(GetData(_nextPlayTimeMissionNo).getGold);
        _nextPlayTimeMissionNo++;
        PlayerPrefs.SetInt("_nextPlayTimeMissionNo", _nextPlayTimeMissionNo);
        // Rechecking reads the id back from PlayerPrefs and draws the next goal, which the current
        // count may already meet.
        PlayTimeMissionCheck();
    }

    public void StageClearMissionCheck()
    {
        _nextStageClearMissionNo = PlayerPrefs.GetInt("_nextStageClearMissionNo");
        if (_nextStageClearMissionNo == 0)
        {
            _nextStageClearMissionNo = 101;
        }
        // The item object is hidden at the start of every check and shown only in the goal-met
        // branch, so it does not stay visible after a claim or once all twenty are done.
        StageClearItem.SetActive(false);
        Debug.Log("_nextStageClearMissionNo" + _nextStageClearMissionNo);
        if (_nextStageClearMissionNo >= 121)
        {
            _nextStageClearMissionNo = 120;
            StageClearButton.image.fillAmount = 1;
            StageClearButton.interactable = false;
            StageClearMissionText.text = string.Format("All CLEAR!");
        }
        else
        {
            int goal = GetData(_nextStageClearMissionNo).goalValue;
            // Progress here is GM's current stage number compared against the goal, for example
            // stage 7 against a goal of 10 shows 7/10.
            float fillValue = (float)GM.Instance.StageNo / goal;

            if (fillValue >= 1)
            {
                fillValue = 1;
            }

            if (GM.Instance.StageNo < goal)
            {
                StageClearButton.image.fillAmount = fillValue;
                StageClearButton.interactable = false;
                StageClearMissionText.text = "" + GM.Instance.StageNo + "/" + goal;
            }
            else
            {
                IsMissionDone = true;
                StageClearButton.image.fillAmount = 1;
                StageClearButton.interactable = true;
                // 스테이지 클리어 보상은 장비.
                StageClearMissionText.text = string.Format("");
                StageClearItem.SetActive(true);

            }
        }
    }

    /// <summary>
    /// Unlike the gold handlers, this pays nothing itself: it only advances and saves the id, and
    /// the reward is the item object the check displayed.
    /// </summary>
    public void GetStageClearItem()
    {
        _nextStageClearMissionNo++;
        PlayerPrefs.SetInt("_nextStageClearMissionNo", _nextStageClearMissionNo);
        StageClearMissionCheck();
    }

    public void TotalKillMissionCheck()
    {
        _nextTotalKillMissionNo = PlayerPrefs.GetInt("_nextTotalKillMissionNo");
        if (_nextTotalKillMissionNo == 0)
        {
            _nextTotalKillMissionNo = 201;
        }
        Debug.Log("_nextTotalKillMissionNo" + _nextTotalKillMissionNo);
        // A stored 211 means all kill ids, 201..210, have been claimed.
        if (_nextTotalKillMissionNo >= 211)
        {
            _nextTotalKillMissionNo = 210;
            TotalKillButton.image.fillAmount = 1;
            TotalKillButton.interactable = false;
            TotalKillMissionText.text = string.Format("All CLEAR!");
        }
        else
        {
            int goal = GetData(_nextTotalKillMissionNo).goalValue;
            // Every goal is compared against the same TotalKill counter, so goals are absolute:
            // after claiming 100 with 120 kills, a next goal of 300 shows 120/300.
            float fillValue = (float)Hero.Instance.TotalKill / goal;

            if (fillValue >= 1)
            {
                fillValue = 1;
            }

            if (Hero.Instance.TotalKill < goal)
            {
                TotalKillButton.image.fillAmount = fillValue;
                TotalKillButton.interactable = false;
                TotalKillMissionText.text = "" + Hero.Instance.TotalKill + "/" + goal;
            }
            else
            {
                IsMissionDone = true;
                TotalKillButton.image.fillAmount = 1;
                TotalKillButton.interactable = true;
                TotalKillMissionText.text = string.Format("GET " + GetData(_nextTotalKillMissionNo).getGold + "G");
            }
        }
    }

    public void GetTotalKillClearGold()
    {
        StageClearGUI.GetComponent<StageClear>().GoldTexting(GetData(_nextTotalKillMissionNo).getGold);
        _nextTotalKillMissionNo++;
        PlayerPrefs.SetInt("_nextTotalKillMissionNo", _nextTotalKillMissionNo);
        TotalKillMissionCheck();
    }

    public void TotalMivolorMissionCheck()
    {
        _nextTotalMivolorMissionNo = PlayerPrefs.GetInt("_nextTotalMivolorMissionNo");
        if (_nextTotalMivolorMissionNo == 0)
        {
            _nextTotalMivolorMissionNo = 301;
        }
        Debug.Log("_nextTotalMivolorMissionNo" + _nextTotalMivolorMissionNo);
        // A stored 311 means all TotalIISum ids, 301..310, have been claimed.
        if (_nextTotalMivolorMissionNo >= 311)
        {
            _nextTotalMivolorMissionNo = 310;
            TotalMivolorButton.image.fillAmount = 1;
            TotalMivolorButton.interactable = false;
            TotalMivolorMissionText.text = string.Format("All CLEAR!");
        }
        else
        {
            int goal = GetData(_nextTotalMivolorMissionNo).goalValue;
            float fillValue = (float)Hero.Instance.TotalIISum / goal;

            if (fillValue >= 1)
            {
                fillValue = 1;
            }

            if (Hero.Instance.TotalIISum < goal)
            {
                TotalMivolorButton.image.fillAmount = fillValue;
                TotalMivolorButton.interactable = false;
                TotalMivolorMissionText.text = "" + Hero.Instance.TotalIISum + "/" + goal;
            }
            else
            {
                IsMissionDone = true;
                TotalMivolorButton.image.fillAmount = 1;
                TotalMivolorButton.interactable = true;
                TotalMivolorMissionText.text = string.Format("GET " + GetData(_nextTotalMivolorMissionNo).getGold + "G");
            }
        }
    }

    public void GetTotalMivolorMissionClearGold()
    {
        // Same order as the other gold handlers: pay the current row's gold, increment, save, then
        // recheck.
        StageClearGUI.GetComponent<StageClear>().GoldTexting(GetData(_nextTotalMivolorMissionNo).getGold);
        _nextTotalMivolorMissionNo++;
        PlayerPrefs.SetInt("_nextTotalMivolorMissionNo", _nextTotalMivolorMissionNo);
        TotalMivolorMissionCheck();
    }

    public void BestMivolorComboMissionCheck()
    {
        _nextBestMivolorComboMissionNo = PlayerPrefs.GetInt("_nextBestMivolorComboMissionNo");
        if (_nextBestMivolorComboMissionNo == 0)
        {
            _nextBestMivolorComboMissionNo = 401;
        }
        // Like the stage track, this one rewards with an item object, hidden here and shown only
        // when the goal is met.
        BestMivolorComboItem.SetActive(false);
        Debug.Log("_nextBestMivolorComboMissionNo" + _nextBestMivolorComboMissionNo);
        if (_nextBestMivolorComboMissionNo >= 411)
        {
            _nextBestMivolorComboMissionNo = 410;
            BestMivolorComboButton.image.fillAmount = 1;
            BestMivolorComboButton.interactable = false;
            BestMivolorComboMissionText.text = string.Format("All CLEAR!");
        }
        else
        {
            int goal = GetData(_nextBestMivolorComboMissionNo).goalValue;
            // The best combo is compared against each goal in turn, so a combo of 12 against a
            // goal of 15 shows 12/15 with a fill of 0.8.
            float fillValue = (float)Hero.Instance.BestIlSumCombo / goal;

            if (fillValue >= 1)
            {
                fillValue = 1;
            }

            if (Hero.Instance.BestIlSumCombo < goal)
            {
                BestMivolorComboButton.image.fillAmount = fillValue;
                BestMivolorComboButton.interactable = false;
                BestMivolorComboMissionText.text = "" + Hero.Instance.BestIlSumCombo + "/" + goal;
            }
            else
            {
                IsMissionDone = true;
                BestMivolorComboButton.image.fillAmount = 1;
                BestMivolorComboButton.interactable = true;
                BestMivolorComboMissionText.text = string.Format("");
                BestMivolorComboItem.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Advances without paying gold, because the item object shown by the check is the reward.
    /// </summary>
    public void GetBestMivolorComboItem()
    {
        _nextBestMivolorComboMissionNo++;
        PlayerPrefs.SetInt("_nextBestMivolorComboMissionNo", _nextBestMivolorComboMissionNo);
        BestMivolorComboMissionCheck();
    }

    /// <summary>
    /// Fills two parallel texts whose lines must stay in the same order, so the nth label line
    /// matches the nth value line. The report shows BestStage, while the stage mission compares
    /// GM.StageNo.
    /// </summary>
    void ReportTexting()
    {
        ReportNameText.text = string.Format("TOTAL PLAYS\nBEST STAGE CLEAR\nTOTAL KILLS\nTOTAL MIVOLOR\nBEST MIVOLOR COMBO");
        ReportText.text = string.Format("" + Hero.Instance.TotalPlayCount + "\n" + Hero.Instance.BestStage + "\n" + Hero.Instance.TotalKill + "\n" + Hero.Instance.TotalIISum + "\n" + Hero.Instance.BestIlSumCombo);
    }
}
