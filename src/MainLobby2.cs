using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;


/// <summary>
/// Main lobby. It keeps the chosen theme and the mission-list flag in PlayerPrefs so the lobby can
/// restore them after a scene change.
/// </summary>
public class MainLobby2 : MonoBehaviour // 메인 로비 컨트롤 클래스
{
    public GameObject NoADSDoneGUI; // 광고 제거 완료 GUI Object
    public bool UnlokcedTheme;
    public bool UnlockedNinja;
    private BannerView bannerView;

    public bool IsMissionListPopUp; // 스테이지 리스트 PopUp 체크 변수
    public bool IsPopUp; // 배경에 있는 스테이지 선택 리스트 기능 상실
    public int OpenMissionListGUI;
    public Text MNCountText;
    public GameObject MissionListGUI; // MissionListGUI
    public GameObject SettingGUI; // Setting Button 클릭시 현출되는 GUI
    public GameObject Hero; // Hero 캐릭터
    public GameObject[] InfinityButton; // BlackHole Animation Effect
    public GameObject[] BlackHoleEffect; // BlackHole의 회오리 Effect
    public GameObject LoadingGUI; // LoadingGUI
    public int CurrentThemeNo; // 현제 스테이지 번호
    public int CurrentThemeCount; // 전체 스테이지 개수
    public Button[] ThemeSelect; // 스테이지에 있는 버튼들
    public GameObject[] Lock; // 스테이지 Lock GUI
    public Text GradeNameText; // 사용자의 등급 표시

    private static MainLobby2 _instance; // MainLobby2 _instance
    /// <summary>
    /// This holds the most recently awakened lobby and is null until Awake runs.
    /// </summary>
    public static MainLobby2 Instance
    {
        get
        {
            return _instance;
        }
    }// 자신을 점유

    void Awake() // 시작
    {
        _instance = this;

        // Fullscreen 1920x1080 and a 30 fps cap are applied every time the lobby loads.
        Screen.SetResolution(1920, 1080, true);
        Application.targetFrameRate = 30;

        LoadingGUI.SetActive(true);
        // These prefs carry state across scene loads. OpenMissionListGUI equal to 1 makes
        // StartDelay reopen the mission list for CurrentThemeNo.
        CurrentThemeNo = PlayerPrefs.GetInt("CurrentThemeNo");
        OpenMissionListGUI = PlayerPrefs.GetInt("OpenMissionListGUI");
       
    }

    #region Setting GUI Management - Button Event
    public void OpenSettingGUI() // 셋팅 버튼 클릭시 GUI 오픈
    {
        OffBlackHoleEffect();
        SettingGUI.SetActive(true);

    }

    public void LogOut()
    {
        GPGSManager.Instance.Logout();
    }

    public void CloseSettingGUI() // 셋팅 버튼 클릭시 GUI Exit 버튼 클릭시 Close
    {
        // Time scale is restored to normal before the theme buttons are refreshed.
        Time.timeScale = 1;
        ThemeCheck();
        SettingGUI.SetActive(false);
    }

    #endregion Setting GUI Management - Button Event

    void Start()
    {
        StartCoroutine(StartDelay());
    }

    IEnumerator StartDelay()
    {
        LoadingGUI.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        MNCountTexting();
        GradeNameText.text = MivolorDataCheck.Instance.GetData(MivolorDataCheck.Instance.NinjaLevel).gradeName; // GradeNameText에 NinjaLevel의 이름 출력

        yield return new WaitForSeconds(0.8f);

        // This class only ever writes the flag as 1, in OpenStage and ThemeSelecting.
        if (OpenMissionListGUI == 1) // 게임 스테이지로 이동시 예외 상황 처리
        {
            OpenStage(CurrentThemeNo); // 전환시 Mission Information UI 재오픈
        }
        else
        {
            // LoadingGUI stays on through both waits, 1.3 s in total, and is turned off here or in
            // OpenStage.
            LoadingGUI.SetActive(false); // Loading Effect OFF
            ThemeCheck();
        }
        GetComponent<AudioSource>().Play(); // 배경음악 재생
        yield return null;
    }

    public void OffBlackHoleEffect() // BlackHole Sprite를 찾아 OffActive
    {
        // All buttons are hidden here. ThemeCheck turns back on only those whose InfinityOpen
        // entry is 1.
        for (int i = 0; i < InfinityButton.Length; i++)
        {
            InfinityButton[i].SetActive(false);
        }
    }

    public void MNCountTexting() // MNCount 텍스팅
    {
        MNCountText.text = "X " + MivolorDataCheck.Instance.MNCount;
    }

    public void ThemeCheck() // 스테이지 Check
    {
        // CurrentThemeCount must not exceed ThemeSelect, Lock, InfinityButton, OpenTheme or
        // InfinityOpen. This loop only unlocks and never re-locks.
        for (int i = 0; i < CurrentThemeCount; i++)
        {
            if (MivolorDataCheck.Instance.OpenTheme[i] == 1)
            {
                ThemeSelect[i].interactable = true;
                Lock[i].SetActive(false);
            }
            if (MivolorDataCheck.Instance.InfinityOpen[i] == 1)
            {
                InfinityButton[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// NinjaLevel에 따라 2스테이지 개방 
    /// </summary>
    public void ThemeOpenCheck()
    {
        int _ninjaLevel = MivolorDataCheck.Instance.NinjaLevel;

        // Theme index 1 stays locked below level 5. A negative level leaves it unchanged.
        if (_ninjaLevel >= 0 && _ninjaLevel < 5)
        {
            ThemeSelect[1].interactable = false;
            Lock[1].SetActive(true);
        }
        else if(_ninjaLevel >= 5)
        {
            ThemeSelect[1].interactable = true;
            Lock[1].SetActive(false);
        }
    }

    public void OpenStage(int _no) // 테마 오픈시 이벤트 관련 Open
    {
        CurrentThemeNo = _no;
        OpenMissionListGUI = 1;
        PlayerPrefs.SetInt("CurrentThemeNo", CurrentThemeNo);
        PlayerPrefs.SetInt("OpenMissionListGUI", 1);
        OffBlackHoleEffect();
        MissionListGUI.SetActive(true);
        LoadingGUI.SetActive(false);
    }

    public void ThemeSelecting(int _no) // 스테이지 Member Variable 선언
    {
        CurrentThemeNo = _no;
        MivolorDataCheck.Instance.CurrentThemeNo = _no;
        Debug.Log("선택한 테마 번호" + _no);
        OpenMissionListGUI = 1;
        PlayerPrefs.SetInt("CurrentThemeNo", CurrentThemeNo);
        PlayerPrefs.SetInt("OpenMissionListGUI", 1);
        // _no indexes ThemeSelect directly, so it must be a valid theme index. The hero appears on
        // the chosen button.
        Hero.transform.position = ThemeSelect[_no].transform.position;
        Hero.SetActive(true); // 캐릭터 On
        StartCoroutine(ThemeSelectingDelay());
    }

    /// <summary>
    /// This takes 1 s in total: the hero and effects hide after 0.5 s, and the list opens 0.5 s
    /// later.
    /// </summary>
    IEnumerator ThemeSelectingDelay()
    {
        yield return new WaitForSeconds(0.5f);
        OffBlackHoleEffect(); // BlackHole Effect Off
        Hero.SetActive(false);

        yield return new WaitForSeconds(0.5f); // Hero의 BlackHole Effect On이 끝난 후 Mission List GUI On
        MissionListGUI.SetActive(true);

        yield return null;
    }

    public void GotoTheme(int _stageNo) // MissionList에서 Ok버큰 클릭할 시 테마로 이동
    {
        StartCoroutine(ThemeDelay(_stageNo));
    }

    IEnumerator ThemeDelay(int _stageNo)
    {
        OffBlackHoleEffect();
        LoadingGUI.SetActive(true); // Loading GUI트리거를 켜서 Loading GUI On
        // The theme is saved with the stage so the lobby's Awake reads the same theme on return.
        PlayerPrefs.SetInt("CurrentThemeNo", CurrentThemeNo);
        PlayerPrefs.SetInt("StageNo", _stageNo); // 스테이지 번호 
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene("Play2"); // 게임 테마로 Scene 전환
        yield return null;
    }

    public void GotoBoss() // Btn : 테마 선택 화면에서 보스전으로 전환
    {
        StartCoroutine(GotoBossDelay());
    }

    IEnumerator GotoBossDelay()
    {
        // The boss number is the current theme number, stored both in memory and in prefs.
        MivolorDataCheck.Instance.BossNo = CurrentThemeNo;
        PlayerPrefs.SetInt("BossNo", CurrentThemeNo);
        PlayerPrefs.SetInt("CurrentThemeNo", CurrentThemeNo);
        OffBlackHoleEffect();
        LoadingGUI.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        SceneManager.LoadScene("Boss");
        yield return null;
    }

    public void GotoTutorial() // Btn : 테마 선택 화면에서 튜토리얼로 전환
    {
        StartCoroutine(GotoTutorialDelay());
    }

    IEnumerator GotoTutorialDelay()
    {
        LoadingGUI.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Tutorial");
        yield return null;
    }

    public void OpenRanking() // Btn : Ranking
    {
        GPGSManager.Instance.OpenLeaderBoard();
    }

    public void OpenAchievement() // Btn : 업적
    {
        GPGSManager.Instance.ShowAchievementBoard();
    }

    void OnApplicationPause(bool _pause) // Application setting
    {
    }

    public void Noads()
    {
        // The flag is stored as 1 immediately, before the one-second confirmation.
        PlayerPrefs.SetInt("rhkdrhwprj", 1);
        StartCoroutine(NoadsDelay());
    }

    IEnumerator NoadsDelay()
    {
        NoADSDoneGUI.SetActive(true);

        yield return new WaitForSeconds(1f);

        NoADSDoneGUI.SetActive(false);


        yield return null;


    }
}
