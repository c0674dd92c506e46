/*
 * Drives one area's obstacle-map animation and its row of enemies, reacting each frame to flags
 * raised on the GM and Hero singletons. Start reads this area's number and stage from sibling
 * components and records the map's resting height. It then looks up the area's pattern range and
 * speed in the StageLevel asset. Update starts a random pattern when the hero is in this area and
 * freezes the map when the game stops it. It runs the staggered kill chain once the hero has moved
 * on to the next area, and plays the enemies' look animation after a failed attempt.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class JocjaPattern : MonoBehaviour
{
    private StageLevel StageLevel;

    public Animator JocjaPattrenAni;
    public GameObject[] Map = new GameObject[6];
    /// <summary>
    /// Local y of Map[0] taken in Start; MapDefault puts every map piece back at this height.
    /// </summary>
    private float _defaultYPos;
    public GameObject[] Frame;
    public GameObject[] Enemy;

    private int _areaNo;
    private int _patternNo_min;
    private int _patternNo_max;
    /// <summary>
    /// Set while a map stop is being handled so Update acts on it once; isJudgeDelay clears it 0.5
    /// s later.
    /// </summary>
    public bool isJudge;

    private int _mapNo;
    private int _stageNo;

    private float _mapSpeed;
    private int _patternNo;
    private int _goldNo;
    private bool GoldZone;

    void Start()
    {
        _stageNo = GetComponent<MapPattern>().StageNo;
        _areaNo = GetComponent<AreaNoCheck>().Area_No;
        _defaultYPos = Map[0].transform.localPosition.y;
        MapControl.Instance.GoldNinjaCount++;
        StageLevel = Resources.Load("GameData/StageLevel") as StageLevel;

        // Must come after the asset load above, because StageLevelCheck reads the asset through
        // GetData.
        StageLevelCheck(_areaNo);
    }

    public void GoldNinjaOn()
    {
        GoldZone = true;
        // Random.Range with ints excludes the upper bound, so this picks 0 to 4 and Enemy needs at
        // least five entries.
        _goldNo = UnityEngine.Random.Range(0, 5);
        Enemy[_goldNo].GetComponent<EnemySpriteChange>().EnemySpriteChanging(1);
    }

    public StageLevel.Attribute GetData(int id)
    {
        StageLevel.Attribute data = StageLevel.list.Find(obj => { return obj.id == id; });

        return data;
    }

    public void FrameDispear()
    {
        for (int i = 0; i < Frame.Length; i++)
        {
            Frame[i].GetComponent<Animator>().CrossFade("Disappear", 1f);
        }

        StartCoroutine(isJudgeDelay());
    }

    IEnumerator isJudgeDelay()
    {
        yield return new WaitForSeconds(0.5f);
        isJudge = false;
        yield return null;
    }


    public void IlSumDieCheck(int _no)
    {
        StartCoroutine(IlSumDieDelay(_no));
    }


    IEnumerator IlSumDieDelay(int _no)
    {
        for (int i = 0; i < Enemy.Length; i++)
        {
            // Both kill counters rise once per enemy before its death plays, so five enemies add
            // five to each.
            Hero.Instance.TotalKill++;
            Hero.Instance.StageKill++;
            Enemy[i].GetComponent<Enemy>().IlSumDie(_no);
            // With MivolorEffectNo equal to 1 nothing yields, so every enemy dies in the same
            // frame; otherwise they fall 0.02 s apart, about 0.1 s for five.
            if (Hero.Instance.MivolorEffectNo != 1)
            {
                yield return new WaitForSeconds(0.02f);
            }
        }

        yield return null;

        // TotalKill is written to PlayerPrefs only after the whole chain has run.
        PlayerPrefs.SetInt("TotalKill", Hero.Instance.TotalKill);
        yield return null;
    }


    public void AnimationStart()
    {
        // Int Random.Range excludes its maximum, hence the + 1: with min 2 and max 4 this returns
        // 2, 3 or 4, and 3 fires the trigger Pattern_3.
        _patternNo = Random.Range(_patternNo_min, _patternNo_max+1);

        JocjaPattrenAni.enabled = true;
        JocjaPattrenAni.SetTrigger("Pattern_" + _patternNo);

        JocjaPattrenAni.speed = _mapSpeed;
    }

    void Update()
    {
        if (Hero.Instance.AreaNo == _areaNo && GM.Instance.IsAniStart)
        {
            // Clearing the shared flag here keeps the pattern from being restarted on later
            // frames.
            GM.Instance.IsAniStart = false;
            AnimationStart();
            if (GoldZone)
            {
                Enemy[_goldNo].GetComponent<EnemySpriteChange>().IsGolding = true;
            }

            Debug.Log("골드는 누구" + _goldNo);
        }

        if (GM.Instance.isMapStop && !isJudge)
        {
            isJudge = true;
            // Disabling the animator freezes the map pieces where they stand.
            JocjaPattrenAni.enabled = false;
            if (Hero.Instance.IsIlSum)
            {
                MapDefault();
                FrameDispear();
            }
            else
            {
                StartCoroutine(isJudgeDelay());
            }
        }

        // The kill chain runs one area later, once the hero has already moved past this area.
        if (Hero.Instance.AreaNo == _areaNo + 1 && GM.Instance.IsIlsumDie)
        {
            GM.Instance.IsIlsumDie = false;
            IlSumDieCheck(Hero.Instance.MivolorEffectNo);
        }

        if (Hero.Instance.AreaNo == _areaNo && Hero.Instance.IsMivolorFail)
        {
            FailCheck();
            Hero.Instance.IsMivolorFail = false;
        }
    }

    private void MapDefault()
    {
        for (int i = 0; i < Map.Length; i++)
        {
            float _xPos = Map[i].transform.localPosition.x;
            // Keeps each piece's x, restores the recorded y and sets z to 0.
            Map[i].transform.localPosition = new Vector3(_xPos, _defaultYPos, 0);
        }
    }


    public void FailCheck()
    {
        StartCoroutine(FailCheckDelay());
    }


    IEnumerator FailCheckDelay()
    {
        for (int i = 0; i < Enemy.Length; i++)
        {
            Enemy[i].GetComponent<Enemy>().LookAni();
            // Enemies turn one after another, 0.02 s apart.
            yield return new WaitForSeconds(0.02f);
        }

        yield return null;
    }

    /// <summary>
    /// Areas 1 to 5 each read their own columns of this stage's StageLevel entry; any other area
    /// number leaves min, max and speed at 0, so AnimationStart would fire Pattern_0 at speed 0.
    /// </summary>
    private void StageLevelCheck(int _no)
    {
        switch (_no)
        {
            case 1:
                _patternNo_min = GetData(_stageNo).Area1PatternNo_min;
                _patternNo_max = GetData(_stageNo).Area1PatternNo_max;
                _mapSpeed = GetData(_stageNo).Area1Speed;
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
