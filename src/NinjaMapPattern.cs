using UnityEngine;
using System.Collections;

/// <summary>
/// One area's enemy pattern. On enable it picks a random pattern number from the StageLevel data
/// for this stage and area, and plays it once the hero reaches the area.
/// </summary>
public class NinjaMapPattern : MonoBehaviour
{
    StageLevel StageLevel;                  // 스테이지레벨 인스펙터체 불러오기

    public Animator NinjaPattrenAni;
    public GameObject UpStairObject;
    public GameObject[] Enemy;

    int _areaNo;            // 에리어넘버
    int _patternNo_min;     // 1 닌자가 될 최소 패턴번호
    int _patternNo_max;     // 2 닌자가 될 최대 패턴번호
    int _patternNo;         // 3 닌자에 된 패턴번호
    public bool isJudge;    // 판별 실행 여부


    int _mapNo;
    int _stageNo;
    float _mapSpeed;        // 맵 스피드

    private void OnEnable()
    {
        StageLevel = Resources.Load("GameData/StageLevel") as StageLevel;         // 인스펙터체 불러들이기
        _stageNo = GetComponent<MapPattern>().StageNo;                            // 스테이지 넘버
        _areaNo = GetComponent<AreaNoCheck>().Area_No;                            // 에리어 넘버
        // Must run before Random.Range, because it fills _patternNo_min and _patternNo_max.
        StageLevelCheck(_areaNo);                                                 // 스테이지레벨 해당 체크 후 초기화(몇번 맵이 맞는지 중복되지 않게 체크)
        // Example: min 3 and max 5 can give 3, 4 or 5.
        _patternNo = Random.Range(_patternNo_min, _patternNo_max + 1);           // 초기화된 숫자끼리로 랜덤 생성   // maxValue해당값 미포함이기때문에 +1 을 해줘서 사용
        Debug.Log("_patternNo" + _patternNo);
        // Pattern numbers of 10 and above come with the upward staircase.
        if (_patternNo >= 10)                                                     // 만약 랜덤생성된 값이 10 이상이면
        {
            UpStairObject.SetActive(true);                                         // 위로 올라가는 계단 
        }
    }

    public StageLevel.Attribute GetData(int id)          // 인스펙터체 값을 불러들이기위한 메서드
    {
        StageLevel.Attribute get = StageLevel.list.Find(p => p.id == id);     // 얻은 인스펙터체 정보 전역변수에 담고
        return get;                                                    // 담은값 리턴
    }

    /// <summary>
    /// isJudge stays true for 0.5 s, so the stop handling runs at most once every 0.5 s while
    /// isMapStop stays set.
    /// </summary>
    IEnumerator isJudgeDelay()
    {
        yield return new WaitForSeconds(0.5f);              // 사라지고 나서 리스폰 가능하도록 판별 실행 여부 딜레이
        isJudge = false;
        yield return null;
    }

    public void IlSumDieCheck(int _no)
    {
        StartCoroutine(IlSumDieDelay(_no)); // 적들 죽기
    }

    /// <summary>
    /// Each enemy adds one to both TotalKill and StageKill. With MivolorEffectNo 1 all enemies die in
    /// the same frame; otherwise they die 0.02 s apart, so 10 enemies take 0.2 s.
    /// </summary>
    IEnumerator IlSumDieDelay(int _no)
    {
        for (int i = 0; i < Enemy.Length; i++)  // 잇센 회피상황에서 넘어가는 순간 해당 에너미 배열값 다 돌면서 사망 선언
        {
            Hero.Instance.TotalKill++;                             // 잇센 회피로 나온 모든 적 토탈킬 카운트 증가
            Hero.Instance.StageKill++;                              // 잇센 회피로 나온 모든 적 스테이지에서 죽인 적증가
            Enemy[i].GetComponent<Enemy>().IlSumDie(_no);           // 에프렉트 나오자마자 소멸
            if (Hero.Instance.MivolorEffectNo != 1)                  // 타로 잇센이 아닌경우 딜레이 주기
            {
                yield return new WaitForSeconds(0.02f);             // 잇센 회피시 에프렉트 時 사망처리 딜레이
            }
        }
        // Saved once after the loop. MissionSystem reads this key when it loads.
        PlayerPrefs.SetInt("TotalKill", Hero.Instance.TotalKill);
        yield return null;
    }

    public void AnimationStart()                                 // 애니메이션 시작 할때 체크
    {
        Debug.Log("_patternNo" + _patternNo);
        NinjaPattrenAni.enabled = true;
        // The animator needs a "Pattern_" trigger for every number the chosen range can produce.
        NinjaPattrenAni.SetTrigger("Pattern_" + _patternNo);        // 랜덤으로 생성된 번호에 해당하는 애니메이션 트리거 소환
        NinjaPattrenAni.speed = _mapSpeed;                          // 애니메이션 스피드 이넘 조절 연출가능하게 함
    }


    void Update()
    {

        // IsAniStart is cleared by the first pattern in the hero's area, so the animation starts
        // only once per signal.
        if (Hero.Instance.AreaNo == _areaNo && GM.Instance.IsAniStart)
        {
            GM.Instance.IsAniStart = false;
           AnimationStart();                                        // 애니메이션 자동 시작
        }
        if (GM.Instance.isMapStop && !isJudge)                      // 맵이 중지되고 아직 판정이 실행 전일때
        {
            isJudge = true;
            NinjaPattrenAni.enabled = false;                        // 판정연출의 프레임이 소모되지 않게 하기위해 애니메이션 수동으로 정지처리
            StartCoroutine(isJudgeDelay());                         // 체크 딜레이 소환
        }

        // Fires for the area after this one, so these enemies are removed once the hero has moved
        // past them.
        if (Hero.Instance.AreaNo == _areaNo + 1 && GM.Instance.IsIlsumDie)        // 타로 잇센과 분신 두개 생길 시나리오를 막기 위해 이센에 해당하는 적들 강제 소멸
        {
            GM.Instance.IsIlsumDie = false;
            IlSumDieCheck(Hero.Instance.MivolorEffectNo);                         // 적들 소멸처리 메서드로 이동
        }

        // 만약 해당 에리어에서 죽었다면 에너미들 쳐다보기
        if (Hero.Instance.AreaNo == _areaNo && Hero.Instance.IsMivolorFail) // 잇센실패
        {
            FailCheck();
            Hero.Instance.IsMivolorFail = false;
        }
    }

    public void FailCheck()  // 잇센실패 시 적들 쳐다보기 스래드 소환
    {
        StartCoroutine(FailCheckDelay());
    }

    IEnumerator FailCheckDelay() // 적들 쳐다보기 소환
    {
        for (int i = 0; i < Enemy.Length; i++)          // 해당 배열크기만큼
        {
            Enemy[i].GetComponent<Enemy>().LookAni();   // 쳐다보는 애니메이션 펑션소환
            yield return new WaitForSeconds(0.02f);     // 딜레이 부여
        }
        yield return null;
    }

    /// <summary>
    /// Areas 1-5 only. Any other number leaves min, max and speed at 0, which gives pattern 0 at
    /// speed 0.
    /// </summary>
    void StageLevelCheck(int _no)                       // 맵 여부 체크메서드
    {
        switch (_no)
        {
            case 1:                                         // 현재 에리어 넘버가 1이면
                _patternNo_min = GetData(_stageNo).Area1PatternNo_min;           // 1에리어의 최소 패턴넘버 선언
                _patternNo_max = GetData(_stageNo).Area1PatternNo_max;           // 1에리어의 최대 패턴넘버 선언
                _mapSpeed = GetData(_stageNo).Area1Speed;                        // 1에리어의 애니메이션 스피드 선언
                _mapNo = GetData(_stageNo).map1No;
                break;
            case 2:
                _patternNo_min = GetData(_stageNo).Area2PatternNo_min;
                _patternNo_max = GetData(_stageNo).Area2PatternNo_max;
                _mapSpeed = GetData(_stageNo).Area2Speed;
                _mapNo = GetData(_stageNo).map2No;
                break;
            case 3:
                _patternNo_min = GetData(_stageNo).Area3PatternNo_min;
                _patternNo_max = GetData(_stageNo).Area3PatternNo_max;
                _mapSpeed = GetData(_stageNo).Area3Speed;
                _mapNo = GetData(_stageNo).map3No;
                break;
            case 4:
                _patternNo_min = GetData(_stageNo).Area4PatternNo_min;
                _patternNo_max = GetData(_stageNo).Area4PatternNo_max;
                _mapSpeed = GetData(_stageNo).Area4Speed;
                _mapNo = GetData(_stageNo).map4No;
                break;
            case 5:
                _patternNo_min = GetData(_stageNo).Area5PatternNo_min;
                _patternNo_max = GetData(_stageNo).Area5PatternNo_max;
                _mapSpeed = GetData(_stageNo).Area5Speed;
                _mapNo = GetData(_stageNo).map5No;
                break;
        }
    }
}
