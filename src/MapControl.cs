/*
 * Builds the five playable areas of a stage and places the hero in one of them. Awake reads the
 * stage number from PlayerPrefs, loads the StageLevel asset and picks the golden-ninja slots at
 * random. Start then reads each area's type, activates the next unused prefab of that type at the
 * area's MapPos entry, and records which prefab index each area received. HeroPosSelect relies on
 * those recorded indices, so it must run after MapSelect.
 */
using UnityEngine;

public class MapControl : MonoBehaviour
{      // 맵 컨트롤 클래스 : 게임 화면에 출력할 맵을 선택하는 클래스
    private static MapControl _instance; // 인스턴스
    public static MapControl Instance
    {
        get
        {
            return _instance;
        }
    }

    #region "Map Prefabs & Pos"
    public GameObject[] JocjaMap; // 조자 타입 - 자유형 맵 4개 선언
    public GameObject[] JocjaMap0; // 조자 타입 - 자유형 맵 4개 선언
    private int _jojaNo;
    public GameObject[] NinjaMap; // 닌자 타입 - IIIIIIIIIIIIIIIIII형 맵 4개 선언
    public GameObject[] NinjaMap0; // 닌자 타입 - IIIIIIIIIIIIIIIIII형 맵 4개 선언
    private int _ninjaNo;
    public GameObject[] KillingMap; // 킬링 타입 - 논스톱형 맵 4개 선언
    public GameObject[] KillingMap0; // 킬링 타입 - 논스톱형 맵 4개 선언
    private int _killingNo;
    public Vector3[] MapPos;
    private int _stageNo;
    #endregion

    #region "Hero Pos"
    public GameObject HeroObject;
    public GameObject[] HeroJocjaPos;
    public GameObject[] HeroNinjaPos;
    public GameObject[] HeroKillingPos;
    public int _posNo; // Hero의 현제 위치 하는 변수
    #endregion
    public int GoldNinjaCount;
    /// <summary>
    /// Only indices 0 to 4 are written by MapSelect; index 5 stays 0.
    /// </summary>
    private int[] _mapTypeNo = new int[6];
    /// <summary>
    /// Indexed by Jocja prefab order (_jojaNo), not by area number.
    /// </summary>
    public int[] GoldNinjaID = new int[6];
    public int[] JocjaIDNo = new int[6];
    public int[] NinjaIDNo = new int[6];

    private int _starGrade;
    StageLevel StageLevel;

    void Awake()
    {
        _instance = this;

        StageLevel = Resources.Load("GameData/StageLevel") as StageLevel;
        _stageNo = PlayerPrefs.GetInt("StageNo");
        // A missing key reads as 0, so this falls back to stage 1.
        if (_stageNo == 0)
        {
            _stageNo = 1;
        }
        GoldNinjaCheck();
    }

    void GoldNinjaCheck()
    {
        // The int overload excludes the upper bound, giving 0, 1 or 2. Every case flags slots 2
        // and 4 plus one of 0, 1 or 3; for example, case 1 gives golden ninjas to the second,
        // third and fifth Jocja prefabs placed.
        int _randNo = Random.Range(0, 3);
        switch (_randNo)
        {
            case 0:
                GoldNinjaID[0] = 1;
                GoldNinjaID[2] = 1;
                GoldNinjaID[4] = 1;
            break;

            case 1:
                GoldNinjaID[1] = 1;
                GoldNinjaID[2] = 1;
                GoldNinjaID[4] = 1;
                break;

            case 2:
                GoldNinjaID[2] = 1;
                GoldNinjaID[3] = 1;
                GoldNinjaID[4] = 1;
                break;
        }
        
    }

    void Start()
    {
        MapSelect();
        HeroPosSelect();
    }

    void MapSelect() // 맵 종류에 따른 변화
    {
        _mapTypeNo[0] = GetData(_stageNo).Area1Type;
        _mapTypeNo[1] = GetData(_stageNo).Area2Type;
        _mapTypeNo[2] = GetData(_stageNo).Area3Type;
        _mapTypeNo[3] = GetData(_stageNo).Area4Type;
        _mapTypeNo[4] = GetData(_stageNo).Area5Type;

        // Each type keeps its own counter. Types 0,1,0,2,0 give Jocja prefabs 0, 1 and 2 to areas
        // 1, 3 and 5, Ninja prefab 0 to area 2, and Killing prefab 0 to area 4. Any other type
        // value leaves the area empty.
        for (int i = 0; i < 5; i++)
        {
            if (_mapTypeNo[i] == 1)
            {
                NinjaMapSelect(i);
            }
            else if(_mapTypeNo[i] == 0)
            {
                JocjaMapSelect(i);
            }
            else if (_mapTypeNo[i] == 2)
            {
                KillingMapSelect(i);
            }
        }
    }

    void JocjaMapSelect(int _no)
    {
       
        JocjaMap[_jojaNo].transform.localPosition = MapPos[_no];
        // _no is zero-based, while Area_No is one-based.
        JocjaMap[_jojaNo].GetComponent<AreaNoCheck>().Area_No = _no + 1; // JojaMap에 AreaNoCheck 컴포넌트의 Area_No에 값 입력
        if (GoldNinjaID[_jojaNo] == 1) // GoldNinjaID에 따른 GoldenNinja의 등장(Joja Type만 등장)
        {
            JocjaMap[_jojaNo].GetComponent<JocjaPattern>().GoldNinjaOn();
        }
        JocjaMap[_jojaNo].SetActive(true);

        // -1 in the other type's array marks that the area is not of that type.
        JocjaIDNo[_no] = _jojaNo;
        NinjaIDNo[_no] = -1;
        _jojaNo++;
    }

    void NinjaMapSelect(int _no)
    {
     
        NinjaMap[_ninjaNo].transform.localPosition = MapPos[_no];
        NinjaMap[_ninjaNo].GetComponent<AreaNoCheck>().Area_No = _no + 1;
        NinjaMap[_ninjaNo].SetActive(true);
        NinjaIDNo[_no] = _ninjaNo;
        JocjaIDNo[_no] = -1;
        _ninjaNo++;
    }

    void KillingMapSelect(int _no)
    {
        // Killing areas record no prefab index and set no Area_No.
        KillingMap[_killingNo].transform.localPosition = MapPos[_no];
        KillingMap[_killingNo].SetActive(true);
        _killingNo++;
    }

    /// <summary>
    /// List.Find returns the first entry with a matching id, or the default value when none
    /// matches.
    /// </summary>
    public StageLevel.Attribute GetData(int id)
    {
        StageLevel.Attribute _currentData =
            StageLevel.list.Find(
                delegate (StageLevel.Attribute p)
                {
                    return p.id == id;
                });
        return _currentData;
    }

    public void HeroPosSelect()
    {
        // Hero.Instance.AreaNo is one-based. Only the upper bound is checked here.
        _posNo = Hero.Instance.AreaNo - 1;

        if (_posNo < _mapTypeNo.Length)
        {
            if (_mapTypeNo[_posNo] == 0)
            {
                // The hero is parented to the anchor in that area's prefab, and a zero local
                // position puts it exactly on the anchor. The Killing branch only copies the world
                // position, indexed by area rather than by prefab.
                HeroObject.transform.SetParent(HeroJocjaPos[JocjaIDNo[_posNo]].transform);
                HeroObject.transform.localPosition = Vector3.zero;
            }
            else if (_mapTypeNo[_posNo] == 1)
            {
                HeroObject.transform.SetParent(HeroNinjaPos[NinjaIDNo[_posNo]].transform);
                HeroObject.transform.localPosition = Vector3.zero;
            }
            else if (_mapTypeNo[_posNo] == 2)
            {
                HeroObject.transform.position = HeroKillingPos[_posNo].transform.position;
            }
        }
    }
}
