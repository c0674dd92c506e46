using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NinjaManagerGUI : MonoBehaviour
{
    public GameObject[] NinjaList;
    public GameObject ShopGUI;  // 상점 GUI
    public SpriteRenderer[] HeroJump;
    public Sprite[] HeroJump0;
    public Sprite[] HeroJump1;
    public Sprite[] HeroJump2;
    public GameObject NinjaGUI; // 닌자 GUI
    public bool IsNinjaGUIPopUP;      // 로비에서 관리하기 위한 플래그
    public bool IsInGameNinJaPopUp;   // 인게임에서 관리하기 위한 플래그
    public int HeroNo;

    int PageNo;

    /// <summary>
    /// Five ninjas per page, so HeroNo 7 opens page 1. PageChange only acts on pages 0-2, so HeroNo
    /// 15 or higher changes no page.
    /// </summary>
    private void OnEnable()
    {
        HeroNo = PlayerPrefs.GetInt("HeroNo");
        PageNo = HeroNo / 5;
        PageChange(PageNo);
    }

    /// <summary>
    /// _no indexes all three sprite arrays, so each needs an entry for every ninja number.
    /// </summary>
    public void HeroChange(int _no)
    {
        HeroJump[0].sprite = HeroJump0[_no];
        HeroJump[1].sprite = HeroJump1[_no];
        HeroJump[2].sprite = HeroJump2[_no];
    }

    void Update()
    {
        // The two flags are checked separately, so one key press closes both panels if both are
        // open.
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape))
        {
            if (IsNinjaGUIPopUP)
            {
                CloseNinjaGUI();
            }
            if (IsInGameNinJaPopUp)
            {
                CloseNinjaGUIInGame();
            }
        }
    }
    public void OpenNinjaGUIInGame()     // 인게임 주사위 돌리기중 닌자GUI 열기
    {
        IsInGameNinJaPopUp = true;
       NinjaGUI.SetActive(true);
    }
    public void CloseNinjaGUIInGame()    // 인게임 주사위 돌리는중 닌자GUI 닫기
    {
        IsInGameNinJaPopUp = false;
        NinjaGUI.SetActive(false);  // 닌자 GUI 닫기
    }

    public void OpenNinjaGUI()        // 로비에서 닌자GUI 열기
    {
        // The shop and its effect are switched off first so the two panels never overlap.
        MainLobby2.Instance.OffBlackHoleEffect();       // 상점이랑 GUI 겹치지 않게하기 위해 상점이 마주한 블랙홀 꺼짐 처리
        ShopGUI.SetActive(false);       // 닌자GUI 연돌때 상점 GUI 닫기
        MainLobby2.Instance.IsPopUp = true;      // 팝업상황으로 변경
        NinjaGUI.SetActive(true);       // 닌자 GUI 오픈
    }
    public void CloseNinjaGUI()       // 로비에서 닌자 UI 닫기
    {
        MainLobby2.Instance.IsPopUp = false;     // 팝업상황아님으로 변경
        NinjaGUI.SetActive(false);      // 닌자 GUI 닫기
        // ThemeCheck is skipped when the panel was opened from the mission list.
        if(MainLobby2.Instance.OpenMissionListGUI==0)   // 미션 GUI에서 넘어오는게 아닌 경우엔
        {
            MainLobby2.Instance.ThemeCheck();           // 로비 연출에 필요한것 갱신
        }
    }

    public void HeroChoose(int _no)   // 닌자 선택시 닌자의 번호체크 2(정수 다루기쉬우려고)
    {
        HeroNo = _no;
        HeroChange(HeroNo);
        PlayerPrefs.SetInt("HeroNo", _no);
    }

    public void Left()
    {
        // Wraps from page 0 back to page 2.
        PageNo--;
        if (PageNo < 0)
        {
            PageNo = 2;
        }
        PageChange(PageNo);
    }
    public void Right()
    {
        // Wraps from page 2 back to page 0.
        PageNo++;
        if (PageNo > 2)
        {
            PageNo = 0;
        }
        PageChange(PageNo);
    }
    void PageChange(int _no)
    {
        switch (_no)
        {
            case 0:
                NinjaList[0].SetActive(true);
                NinjaList[1].SetActive(false);
                NinjaList[2].SetActive(false);
                break;
            case 1:
                NinjaList[0].SetActive(false);
                NinjaList[1].SetActive(true);
                NinjaList[2].SetActive(false);
                break;
            case 2:
                NinjaList[0].SetActive(false);
                NinjaList[1].SetActive(false);
                NinjaList[2].SetActive(true);
                break;
        }
    }
}
