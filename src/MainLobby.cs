using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainLobby : MonoBehaviour {

    public Text GoldCountText; // GUI에 있는 GoldCount 텍스트
    public Text MNItemCountText; // GUI에 있는 MNCount 텍스트

    public GameObject MissionGUI; // 미션 버튼 GUI Object
    public GameObject LoadingGUI; // 로딩 중 GUI Object
    public GameObject EventBattleOpenGUI; // 보스전 입장 시 연출 GUI Object
    public GameObject BackGround; // Background Object
    public GameObject EventBattlePopUpGUI; // Boss전 PopUp GUI Object
    public GameObject NoMoreItemGUI; // Boss전 입장 아이템 부족시 PopUp할 GUI Object
    public GameObject ListGUI; // 보스전 이벤트 관련 리스트 GUI Object

    private int _playCount; // 게임 플레이 횟수
    private float EventOpenTime; // 이벤트 오픈 타임
    private bool _isEventOpen; // 이벤트 오픈 체크 Bool 변수
    private bool _isGameStart; // 게임 시작 체크 Bool 변수 
    private float _countTime; // 경과 시간
    public int GoldCount; // StageClear 누적 Gold 획득 카운트
    public int MNCount; // MNCount를 보상으로 획득
    public int TicketCount; // 티켓 카운트
    public int MivolorLevel; // 일섬 레벨 체크
    public int GradeLevel; // 사용자 Grade 레벨 체크
    public int EventBattleCount; // 이벤트 진행 횟수

    void Awake()
    {
        // This runs on every Awake before loading, so the StageClear_1 flag is always 1
        // afterwards.
        PlayerPrefs.SetInt("StageClear_1", 1); // 테스트용 Script

        DataLoading();
    }

    void DataLoading()
    {
        MNCount = PlayerPrefs.GetInt("MNCount");
        GoldCount = PlayerPrefs.GetInt("GoldCount");
        Debug.Log("GoldCount" + GoldCount);
        TicketCount = PlayerPrefs.GetInt("TicketCount");
        Debug.Log("TicketCount" + TicketCount);

        MivolorLevel = PlayerPrefs.GetInt("MivolorLevel");
        EventBattleCount = PlayerPrefs.GetInt("EventBattleCount");
        _playCount = PlayerPrefs.GetInt("TotalPlayCount");
        _countTime = PlayerPrefs.GetFloat("CountTime");

        // PlayerPrefs returns 0 for a missing key, so an unsaved level starts at 1.
        if (MivolorLevel == 0) // 일섬 레벨 체크
        {
            MivolorLevel = 1;
        }

        // Passing 0 refreshes both labels and also writes the loaded values back to PlayerPrefs.
        GoldTexting(0);
        MNTexting(0);
    } // 각종 데이터 Loading

    void Start()
    {
        StartCoroutine(GameStartDelay());
    }

    IEnumerator GameStartDelay()
    {
        LoadingGUI.SetActive(true); // 로딩 GUI On

        // _isGameStart is set only after this delay, so the event timer in Update does not run
        // while loading.
        yield return new WaitForSeconds(1.5f);

        LoadingGUI.SetActive(false); // 로딩 GUI Off

        _isGameStart = true;
        GetComponent<AudioSource>().Play(); // 메인 화면 BGM 출력

        yield return null;
    }

    public void GoldTexting(int _value) // 전체 게임 데이터의 Gold 값 텍스트 생성
    {
        GoldCount = GoldCount + _value;
        PlayerPrefs.SetInt("GoldCount", GoldCount);
        GoldCountText.text = string.Empty + GoldCount + "G";
    }

    public void MNTexting(int _value) // 전체 게임 데이터의 MNCount 값 텍스트 생성
    {
        MNCount = MNCount + _value;
        PlayerPrefs.SetInt("MNCount", MNCount);
        MNItemCountText.text = "X" + MNCount;
    }

    void Update()
    {
        // Time accumulates only after the loading delay and stops once the event is open.
        if (!_isEventOpen && _isGameStart) // 보스전이 오픈되지 않았을때 게임시간 체크 및 보스전 이벤트 시간 체크
        {
            _countTime += Time.deltaTime;
            if (_countTime >= EventOpenTime)
            {
                EventOpenStartTime(); // 보스전 오픈 ON
            }
        }
    }

    #region Button Event

    public void OpenEventGUI() // 보스전 GUI 오픈
    {
        EventBattlePopUpGUI.SetActive(true);
    }

    public void GoEvent() // 보스전 입장
    {
        // The ticket is spent and saved before the opening sequence, so leaving during the effect
        // still consumes it.
        if (TicketCount >= 1)
        {
            // Setting this flag also stops the event timer in Update.
            _isEventOpen = true;
            TicketCount--;
            SaveTicketCount();
            GetComponent<AudioSource>().Stop();
            StartCoroutine(EventOpenDelay());
        }
        else // 티켓 카운트 부족
        {
            EventBattlePopUpGUI.SetActive(false);
            NoMoreItemGUI.SetActive(true);
        }
    }

    public void CloseEventBattlePopUpGUI() // 보스전 PopUp GUI Close
    {
        EventBattlePopUpGUI.SetActive(false);
    }

    public void CloseNoMoreItemGUI() // 보스전 입장시 아이템 부족 GUI Close
    {
        NoMoreItemGUI.SetActive(false);
    }

    IEnumerator EventOpenDelay() // 보스전 오픈 연출 Delay
    {
        EventBattlePopUpGUI.SetActive(false);
        ListGUI.SetActive(false);

        EventBattleOpenGUI.SetActive(true); // 보스전 오픈 연출 Effect On

        yield return new WaitForSeconds(1.3f);

        EventBattleOpenGUI.SetActive(false); // 보스전 오픈 연출 Effect Off
        // This trigger does not load the scene. The load starts from GotoBoss, which
        // MainLobbyBGAniControl.GotoBoss forwards to.
        BackGround.GetComponent<Animator>().SetTrigger("GoEvent"); // 보스전 전환 연출 트리거

        yield return null;
    }

    public void CloseEventGUI() // 이벤트 GUI Close
    {
        EventBattlePopUpGUI.SetActive(false);
    }

    void EventOpenStartTime()
    {
        _isEventOpen = true;
        // The counter restarts from zero, so after EventClose clears the flag the full wait begins
        // again.
        _countTime = 0;
    } // 오픈 시간을 체크하는 경과 시간에 Update에서 경과한 시간 체크

    public void OpenMissionGUI() // 미션 오픈
    {
        MissionGUI.SetActive(true);
    }

    public void CloseMissionGUI() // 미션 Close
    {
        MissionGUI.SetActive(false);
    }

    void SaveTicketCount() // TicketCount 데이터 저장
    {
        PlayerPrefs.SetInt("TicketCount", TicketCount);
    }

    public void EventClose() // 보스전 PopUp Close 및 이벤트 리스트 GUI 복귀
    {
        _isEventOpen = false;
        EventBattlePopUpGUI.SetActive(false);
        ListGUI.SetActive(true);
    }
    #endregion Button Event

    public void GotoBoss() // 보스전 Scene으로 전환
    {
        StartCoroutine(GoEventDelay());
    }

    IEnumerator GoEventDelay()
    {
        LoadingGUI.SetActive(true);

        // The delay lets the loading GUI appear before the scene load.
        yield return new WaitForSeconds(0.5f);

        SceneManager.LoadScene("Boss");
        yield return null;
    }
}
