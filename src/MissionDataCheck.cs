/*
 * Tracks the current stage's mission and reports when it is met. Awake sets the static instance
 * and loads the MissionData asset. After a short delay it takes MivolorDataCheck's TotalStageNo as
 * the row id, caches that row's RoundTime and runs MissionClearCheck. MissionClearCheck picks a
 * branch by the row's MissionType string and writes the progress text. It sets GM2.IsCleared once
 * the matching counter reaches MissionValue, except in "Muhan", which sets IsMuhan instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionDataCheck : MonoBehaviour {

    /// <summary>
    /// Set in Awake. Instance returns the object whose Awake ran last, or null before any has run.
    /// </summary>
    static MissionDataCheck _instance;

    //오브젝트 데이터 가져오기
    MissionData MissionData;

    public Text MissionText;
    public Text MissionInfoText;
    /// <summary>
    /// The current stage's round time. It is filled only after the start delay, so it reads 0 until
    /// then.
    /// </summary>
    public float RoundTime;
    int _stageNo;

    public static MissionDataCheck Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
        MissionData = Resources.Load("GameData/MissionData") as MissionData;

    }

    void Start()
    {
        StartCoroutine(StartDelay());
    }

    IEnumerator StartDelay()
    {
        // MivolorDataCheck is read only after a 0.1 s delay, not in the first frame of Start.
        yield return new WaitForSeconds(0.1f);
        // TotalStageNo is used as the MissionData id, so each stage's mission row is looked up by
        // that number.
        _stageNo = MivolorDataCheck.Instance.TotalStageNo;
        RoundTime = GetData(_stageNo).RoundTime;
        MissionClearCheck();
        yield return null;
    }

    //각 아이템의 번호로 데이터 값을 불러오는 메소드
    public MissionData.Attribute GetData(int id)
    {
        MissionData.Attribute found = MissionData.list.Find(p => p.id == id);
        return found;
    }

    public void MissionClearCheck()
    {
        // Looks up the row by _stageNo, so a call made before StartDelay has set it uses id 0. A
        // type string that matches none of the five cases changes nothing.
        switch (GetData(_stageNo).MissionType)
        {
            case "Mivolor":
                MissionText.text = "MISSION: MIVOLOR X " + GetData(_stageNo).MissionValue + "(" + MivolorDataCheck.Instance.CurrentPerfectCount + "/" + GetData(_stageNo).MissionValue + ")";
                MissionInfoText.text = "MISSION: MIVOLOR X " + GetData(_stageNo).MissionValue;
                // Reaching the value exactly counts as met: CurrentPerfectCount 10 with a
                // MissionValue of 10 sets IsCleared.
                if (MivolorDataCheck.Instance.CurrentPerfectCount >= GetData(_stageNo).MissionValue)
                {
                    GM2.Instance.IsCleared = true;
                }
                break;
            case "SuperMivolor":
                MissionText.text = "MISSION: SUPER MIVOLOR X" + GetData(_stageNo).MissionValue + "(" +MivolorDataCheck.Instance.CurrentSuperMivolorCount + "/" + GetData(_stageNo).MissionValue + ")";
                MissionInfoText.text = "MISSION: SUPER MIVOLOR X " + GetData(_stageNo).MissionValue;
                if (MivolorDataCheck.Instance.CurrentSuperMivolorCount >= GetData(_stageNo).MissionValue)
                {
                    GM2.Instance.IsCleared = true;
                }
                break;
            case "Kill":
                MissionText.text = "MISSION: " + GetData(_stageNo).MissionValue + " KILLS UP" + "(" + MivolorDataCheck.Instance.CurrentKill + "/" + GetData(_stageNo).MissionValue + ")";
                MissionInfoText.text = "MISSION: " + GetData(_stageNo).MissionValue + " KILLS UP";
                if (MivolorDataCheck.Instance.CurrentKill >= GetData(_stageNo).MissionValue)
                {
                    GM2.Instance.IsCleared = true;
                }
                break;
            // This branch has no goal: it sets IsMuhan and never IsCleared.
            case "Muhan":
                MissionText.text = "CHALLANGE YOUR BEST!";
                MissionInfoText.text = "CHALLANGE YOUR BEST!";
                GM2.Instance.IsMuhan = true;
                break;
            case "Round":
                // One less than CurrentGameRoundNo is treated as the number of rounds done: during
                // round 4 the text shows 3, and a MissionValue of 3 clears.
                int currentRound = (MivolorDataCheck.Instance.CurrentGameRoundNo - 1);
                MissionText.text = "MISSION: " + GetData(_stageNo).MissionValue + " ROUND CLEAR" + "(" + currentRound + "/" + GetData(_stageNo).MissionValue + ")";
                MissionInfoText.text = "MISSION: " + GetData(_stageNo).MissionValue + " ROUND CLEAR";
                if (currentRound >= GetData(_stageNo).MissionValue)
                {
                    GM2.Instance.IsCleared = true;
                }
                break;
        }
    }
}
