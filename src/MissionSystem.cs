using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks five milestone missions. Each one keeps the id of its next mission in PlayerPrefs, and
/// that id must match an entry in MissionList: 1-10 plays, 101-120 stages, 201-210 kills, 301-310
/// strikes, 401-410 best combo.
/// </summary>
public class MissionSystem : MonoBehaviour
{
    MissionList MissionList;


    public GameObject MissionInfoGUI;

    public Button PlayTimeButton;
    public Text PlayTimeMissionText;
    int _nextPlayTimeMissionNo;


    public Button StageClearButton;
    public Text StageClearMissionText;
    public GameObject StageClearItem;
    int _nextStageClearMissionNo;
     
    public Button TotalKillButton;
    public Text TotalKillMissionText;
    int _nextTotalKillMissionNo;


    public Button TotalMivolorButton;
    public Text TotalMivolorMissionText;
    public GameObject TicketItem;
    int _nextTotalMivolorMissionNo;


    public Button BestMivolorComboButton;
    public Text BestMivolorComboMissionText;
    int _nextBestMivolorComboMissionNo;
    public GameObject BestMivolorComboItem;



    public GameObject MissionClearGUI;
    public GameObject[] BonusIcon;

    public bool IsMissionDone;

    public int TotalPlayCount;
    public int StageNo;
    public int TotalKill;

    public int TotalIISum;
    public int BestIlSumCombo;


    /// <summary>
    /// DataLoading must run before MissionCheck, because the checks compare these loaded counters
    /// against goals. MissionList must also be loaded first, since every check calls GetData.
    /// </summary>
    void Awake()
    {
        DataLoading();        // 데이터 저장된것 로드
        MissionList = Resources.Load("GameData/MissionList") as MissionList;   // 인스펙터체으로딩

        MissionCheck();             // 미션리스트체크
    }

    /// <summary>
    /// IsMissionDone is one flag shared by all five missions, so any single mission at its goal
    /// keeps the info GUI shown.
    /// </summary>
    void MissionInfoCheck()           // 미션성공했는지 체크로직
    {
        if (IsMissionDone)
        {
            MissionInfoGUI.SetActive(true);
        }
        else
        {
            MissionInfoGUI.SetActive(false);
        }
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a key that was never written, so a fresh install starts
    /// every counter at 0.
    /// </summary>
    void DataLoading()             // 데이터 로드
    {
        TotalPlayCount = PlayerPrefs.GetInt("TotalPlayCount");    // 총 플레이 횟수

        StageNo = PlayerPrefs.GetInt("StageNo");    // 스테이지 번호
        TotalKill = PlayerPrefs.GetInt("TotalKill");    // 총 처치수
        // The key is "TotalIlSum" while the field is TotalIISum; the key string is what must match
        // other saves.
        TotalIISum = PlayerPrefs.GetInt("TotalIlSum");   // 총 일섬수
        BestIlSumCombo = PlayerPrefs.GetInt("BestIlSumCombo");   // 일섬베스트 콤보수
    }

    /// <summary>
    /// MissionInfoCheck runs last so it sees IsMissionDone after all five checks have had a chance
    /// to set it.
    /// </summary>
    public void MissionCheck()                // 미션리스트체크
    {
        PlayTimeMissionCheck();
        StageClearMissionCheck();
        TotalKillMissionCheck();
        TotalMivolorMissionCheck();
        BestMivolorComboMissionCheck();
        MissionInfoCheck();
    }

    /// <summary>
    /// List.Find returns null when no entry has this id, and callers read goalValue or getGold
    /// straight off the result. Every id in an active band must therefore exist in MissionList.
    /// </summary>
    public MissionList.Attribute GetData(int id)
    {
        MissionList.Attribute get = MissionList.list.Find(p => p.id == id);
        return get;
    }

    public void PlayTimeMissionCheck()        // 플레이 횟수미션 체크
    {
        // A stored 0 means the key was never written, so the band starts at its first id.
        _nextPlayTimeMissionNo = PlayerPrefs.GetInt("_nextPlayTimeMissionNo");     //다음번호 체크
        if(_nextPlayTimeMissionNo == 0)
        {
            _nextPlayTimeMissionNo = 1;
        }
        Debug.Log("_nextPlayTimeMissinNo" + _nextPlayTimeMissionNo);
        // Ids past 10 mean all ten were claimed. The value is held at 10 in memory only; the saved
        // value stays 11.
        if (_nextPlayTimeMissionNo >= 11)            // 도달번호 10
        {        
                _nextPlayTimeMissionNo = 10;                               // 다음번호 모두 깬상황
                PlayTimeButton.image.fillAmount = 1;                             // 원형바 채우기
                PlayTimeButton.interactable = false;                       // 버튼 비활성화
                PlayTimeMissionText.text =
                           string.Format("All CLEAR!");     // 텍스트 오류  늘 클리어
        }
        else
        {
            int _goalValue = GetData(_nextPlayTimeMissionNo).goalValue;                      // 미션진행도
            // Example: 3 plays against a goal of 10 fills the ring to 0.3.
            float _clearCheck = (float)TotalPlayCount / _goalValue;                           // 현재수치 / 미션진행도 해서 원형바 채우기

            // The clamp only limits the ring fill. The branch below compares the raw counter
            // against the goal.
            if(_clearCheck >= 1)                                                             // 1이상이면 게임e클리어상황으로 판단
            {
                _clearCheck = 1;
            }

            if (TotalPlayCount < _goalValue)                                             // 만약 현재 수치가 미션수치보다 낮으면
            {
                PlayTimeButton.image.fillAmount = _clearCheck;                            // 원형바 변경
                PlayTimeButton.interactable = false;                                       // 버튼 비활성화
                PlayTimeMissionText.text = string.Empty + TotalPlayCount + "/" + _goalValue;    // 미션 문구 변경
            }
            else                                                                              // 미션 달성하면
            {
                IsMissionDone = true;

                // BonusIcon[0] belongs to the play-count mission only; it is hidden again on
                // claim.
                BonusIcon[0].SetActive(true);
                PlayTimeButton.image.fillAmount = 1;                            // 원형바 변경
                PlayTimeButton.interactable = true;                       // 버튼 활성화
                PlayTimeMissionText.text = 
                string.Format("GET " + GetData(_nextPlayTimeMissionNo).getGold + "G");    // 미션문구 변경
            }
        }
    }

    /// <summary>
    /// Claim handler for the play-count button. The reward is read for the current id before the
    /// increment; incrementing first would pay the next tier's gold.
    /// </summary>
    public void GetPlayTimeMissionGold()               // 미션클리어 버튼에 접목할 함수
    {
        GetComponent<MainLobby>().GoldTexting(GetData(_nextPlayTimeMissionNo).getGold);  // 고오드 지급
        BonusIcon[0].SetActive(false);

        IsMissionDone = false;
        MissionInfoCheck();

        _nextPlayTimeMissionNo++;                                                   // 다음번호 입력
        // PlayTimeMissionCheck reloads the id from PlayerPrefs, so the save must come before the
        // recheck or the same tier would show again.
        PlayerPrefs.SetInt("_nextPlayTimeMissionNo", _nextPlayTimeMissionNo);     // 다음번호 저장
        MissionCheck();                                                     // 텍스트 체크 및 변경
    }



    public void StageClearMissionCheck()      // 스테이지 클리어 미션 체크
    {
        _nextStageClearMissionNo = PlayerPrefs.GetInt("_nextStageClearMissionNo");     //다음번호 체크
        if (_nextStageClearMissionNo == 0)
        {
            // Stage missions start at 101 so their ids stay apart from the other bands in the
            // shared MissionList.
            _nextStageClearMissionNo = 101;
        }

        // The reward item is hidden first, so it stays visible only when this pass finds the goal
        // met.
        StageClearItem.SetActive(false);

        // Ids 101 through 120 are live, so 121 means all twenty stage missions were claimed.
        if (_nextStageClearMissionNo >= 121)            // 도달번호 10
        {
            _nextStageClearMissionNo = 120;                               // 다음번호 모두 깬상황
            StageClearButton.image.fillAmount = 1;                             // 원형바 채우기
            StageClearButton.interactable = false;                       // 버튼 비활성화
            StageClearMissionText.text =
                       string.Format("All CLEAR!");     // 텍스트 오류  늘 클리어
        }
        else
        {
            int _goalValue = GetData(_nextStageClearMissionNo).goalValue;                      // 미션진행도
            // Progress here is the saved StageNo, not a count of clears. Example: stage 4 against
            // a goal of 8 gives 0.5.
            float _clearCheck = (float)StageNo / _goalValue;                           // 현재수치 / 미션진행도 해서 원형바 채우기

            if (_clearCheck >= 1)                                                             // 1이상이면 게임e클리어상황으로 판단
            {
                _clearCheck = 1;
            }

            if (StageNo < _goalValue)                                             // 만약 현재 수치가 미션수치보다 낮으면
            {
                StageClearButton.image.fillAmount = _clearCheck;                            // 원형바 변경
                StageClearButton.interactable = false;                                       // 버튼 비활성화
                StageClearMissionText.text = string.Empty + StageNo + "/" + _goalValue;    // 미션 문구 변경
            }
            else                                                                              // 미션 달성하면
            {
                IsMissionDone = true;


                StageClearButton.image.fillAmount = 1;                            // 원형바 변경
                StageClearButton.interactable = true;                       // 버튼 활성화
                // Text is emptied because StageClearItem is shown in its place as the reward.
                StageClearMissionText.text =
                            string.Format(string.Empty);    // 미션문구 변경
                StageClearItem.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Claim handler for the stage button. It hands out MNTexting(1) instead of gold, then advances
    /// and saves the id before rechecking.
    /// </summary>
    public void GetStageClearItem()               // 미션클리어 버튼에 접목할 함수
    {
        GetComponent<MainLobby>().MNTexting(1);  // 인형 지급
        IsMissionDone = false;
        MissionInfoCheck();

        _nextStageClearMissionNo++;                                                         // 다음번호 입력
        PlayerPrefs.SetInt("_nextStageClearMissionNo", _nextStageClearMissionNo);     // 다음번호 저장
        MissionCheck();                                                     // 텍스트 체크 및 변경
    }



    public void TotalKillMissionCheck()        // 총 처치수 미션 체크
    {
        _nextTotalKillMissionNo = PlayerPrefs.GetInt("_nextTotalKillMissionNo");     //다음번호 체크
        if (_nextTotalKillMissionNo == 0)
        {
            // The kill band starts at 201 and runs through 210.
            _nextTotalKillMissionNo = 201;
        }
        Debug.Log("_nextTotalKillMissionNo" + _nextTotalKillMissionNo);
        if (_nextTotalKillMissionNo >= 211)            // 도달번호 10
        {
            _nextTotalKillMissionNo = 210;                               // 다음번호 모두 깬상황
            TotalKillButton.image.fillAmount = 1;                             // 원형바 채우기
            TotalKillButton.interactable = false;                       // 버튼 비활성화
            TotalKillMissionText.text =
                       string.Format("All CLEAR!");     // 텍스트 오류  늘 클리어 
        }
        else
        {
            // TotalKill is the value NinjaMapPattern saves under "TotalKill" after each area's
            // kills.
            int _goalValue = GetData(_nextTotalKillMissionNo).goalValue;                      // 미션진행도
            float _clearCheck = (float)TotalKill / _goalValue;                           // 현재수치 / 미션진행도 해서 원형바 채우기

            if (_clearCheck >= 1)                                                             // 1이상이면 게임e클리어상황으로 판단
            {
                _clearCheck = 1;
            }

            if (TotalKill < _goalValue)                                             // 만약 현재 수치가 미션수치보다 낮으면
            {
                TotalKillButton.image.fillAmount = _clearCheck;                            // 원형바 변경
                TotalKillButton.interactable = false;                                       // 버튼 비활성화
                TotalKillMissionText.text = string.Empty + TotalKill + "/" + _goalValue;    // 미션 문구 변경
            }
            else                                                                              // 미션 달성하면
            {
                IsMissionDone = true;

                TotalKillButton.image.fillAmount = 1;                            // 원형바 변경
                TotalKillButton.interactable = true;                       // 버튼 활성화
                TotalKillMissionText.text =
                            string.Format("GET " + GetData(_nextTotalKillMissionNo).getGold + "G");    // 미션문구 변경
            }
        }
    }

    public void GetTotalKillClearGold()               // 미션클리어 버튼에 접목할 함수
    {
        // The reward is read before the increment, so the gold paid belongs to the tier just
        // cleared.
        GetComponent<MainLobby>().GoldTexting(GetData(_nextTotalKillMissionNo).getGold);  // 고오드 지급
        IsMissionDone = false;
        MissionInfoCheck();

        _nextTotalKillMissionNo++;                                                   // 다음번호 입력
        // The save must precede TotalKillMissionCheck, which reads the id back from PlayerPrefs.
        PlayerPrefs.SetInt("_nextTotalKillMissionNo", _nextTotalKillMissionNo);     // 다음번호 저장
        MissionCheck();                                                     // 텍스트 체크 및 변경
    }



    public void TotalMivolorMissionCheck()        // 총일섬수 미션 체크
    {
        _nextTotalMivolorMissionNo = PlayerPrefs.GetInt("_nextTotalMivolorMissionNo");     //다음번호 체크
        if (_nextTotalMivolorMissionNo == 0)
        {
            // The strike-count band starts at 301 and runs through 310.
            _nextTotalMivolorMissionNo = 301;
        }
        Debug.Log("_nextTotalMivolorMissionNo" + _nextTotalMivolorMissionNo);
        if (_nextTotalMivolorMissionNo >= 311)            // 도달번호 10
        {
            _nextTotalMivolorMissionNo = 310;                               // 다음번호 모두 깬상황
            TotalMivolorButton.image.fillAmount = 1;                             // 원형바 채우기
            TotalMivolorButton.interactable = false;                       // 버튼 비활성화
            TotalMivolorMissionText.text =
                       string.Format("All CLEAR!");     // 텍스트 오류  늘 클리어
        }
        else
        {
            int _goalValue = GetData(_nextTotalMivolorMissionNo).goalValue;                      // 미션진행도
            float _clearCheck = (float)TotalIISum / _goalValue;                           // 현재수치 / 미션진행도 해서 원형바 채우기

            if (_clearCheck >= 1)                                                             // 1이상이면 게임e클리어상황으로 판단
            {
                _clearCheck = 1;
            }

            if (TotalIISum < _goalValue)                                             // 만약 현재 수치가 미션수치보다 낮으면
            {
                TotalMivolorButton.image.fillAmount = _clearCheck;                            // 원형바 변경
                TotalMivolorButton.interactable = false;                                       // 버튼 비활성화
                TotalMivolorMissionText.text = string.Empty + TotalIISum + "/" + _goalValue;    // 미션 문구 변경
            }
            else                                                                              // 미션 달성하면
            {
                IsMissionDone = true;

                TotalMivolorButton.image.fillAmount = 1;                            // 원형바 변경
                TotalMivolorButton.interactable = true;                       // 버튼 활성화
                // TicketItem is switched on here and hidden again by the claim.
                TicketItem.SetActive(true);
                TotalMivolorMissionText.text =
                            string.Format(string.Empty);    // 미션문구 변경
            }
        }
    }

    public void GetTotalMivolorItem()               // 미션클리어 버튼에 접목할 함수
    {
        GetComponent<MainLobby>().TicketCount++;  // 티켓 지급
        PlayerPrefs.SetInt("TicketCount", GetComponent<MainLobby>().TicketCount);
        TicketItem.SetActive(false);
        IsMissionDone = false;
        MissionInfoCheck();

        _nextTotalMivolorMissionNo++;                                                         // 다음번호 입력
        PlayerPrefs.SetInt("_nextTotalMivolorMissionNo", _nextTotalMivolorMissionNo);     // 다음번호 저장
        MissionCheck();                                                     // 텍스트 체크 및 변경
    }

    public void BestMivolorComboMissionCheck()        // 잇센 콤보 미션 체크
    {
        _nextBestMivolorComboMissionNo = PlayerPrefs.GetInt("_nextBestMivolorComboMissionNo");     //다음번호 체크
        if (_nextBestMivolorComboMissionNo == 0)
        {
            // The best-combo band starts at 401 and runs through 410.
            _nextBestMivolorComboMissionNo = 401;
        }

        // Hidden first so the item shows only when this pass finds the goal met.
        BestMivolorComboItem.SetActive(false);

        Debug.Log("_nextBestMivolorComboMissionNo" + _nextBestMivolorComboMissionNo);
        if (_nextBestMivolorComboMissionNo >= 411)            // 도달번호 10
        {
            _nextBestMivolorComboMissionNo = 410;                               // 다음번호 모두 깬상황
            BestMivolorComboButton.image.fillAmount = 1;                             // 원형바 채우기
            BestMivolorComboButton.interactable = false;                       // 버튼 비활성화
            BestMivolorComboMissionText.text =
                       string.Format("All CLEAR!");     // 텍스트 오류  늘 클리어
        }
        else
        {
            int _goalValue = GetData(_nextBestMivolorComboMissionNo).goalValue;                      // 미션진행도
            // Progress uses the stored best combo, so the ring only moves when a higher best has
            // been saved.
            float _clearCheck = (float)BestIlSumCombo / _goalValue;                           // 현재수치 / 미션진행도 해서 원형바 채우기

            if (_clearCheck >= 1)                                                             // 1이상이면 게임e클리어상황으로 판단
            {
                _clearCheck = 1;
            }

            if (BestIlSumCombo < _goalValue)                                             // 만약 현재 수치가 미션수치보다 낮으면
            {
                BestMivolorComboButton.image.fillAmount = _clearCheck;                            // 원형바 변경
                BestMivolorComboButton.interactable = false;                                       // 버튼 비활성화
                BestMivolorComboMissionText.text = string.Empty + BestIlSumCombo + "/" + _goalValue;    // 미션 문구 변경
            }
            else                                                                              // 미션 달성하면
            {
                IsMissionDone = true;
                BestMivolorComboButton.image.fillAmount = 1;                            // 원형바 변경
                BestMivolorComboButton.interactable = true;                       // 버튼 활성화
                BestMivolorComboMissionText.text =
                            string.Format(string.Empty);    // 미션문구 변경
                BestMivolorComboItem.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Claim handler for the combo button. It hands out MNTexting(3), then advances and saves the
    /// id before rechecking.
    /// </summary>
    public void GetBestMivolorComboItem()               // 미션클리어 버튼에 접목할 함수
    {
        GetComponent<MainLobby>().MNTexting(3);  // 고오드 지급
        IsMissionDone = false;
        MissionInfoCheck();

        _nextBestMivolorComboMissionNo++;                                                         // 다음번호 입력
        PlayerPrefs.SetInt("_nextBestMivolorComboMissionNo", _nextBestMivolorComboMissionNo);     // 다음번호 저장
        MissionCheck();                                                     // 텍스트 체크 및 변경
    }
}
