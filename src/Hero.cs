/*
 * Runs the player hero as a scene-wide singleton. Awake restores saved progress from PlayerPrefs,
 * sets three lives and the hero roster, and sizes the slash-check zone from MivolorLevel. A slash
 * attempt opens the IlSumCheck zone for half a second, then judges IlSumCount and branches either
 * to the special-move sequence or to the failure path. A failure spends a life and switches to the
 * next roster hero, or at zero lives hands over to GM for a continue or a game over. Combo records
 * are saved to PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hero : MonoBehaviour
{
    private StageLevel StageLevel;

    public GameObject HeroSprite;
    public GameObject HeroMivolorEffect;
    /// <summary>
    /// Set by the latest Awake. Instance returns it as is, so it is null until a Hero has woken.
    /// </summary>
    private static Hero _instance;
    public int LifeValue;
    public int MivolorNo = 0;
    public GameObject FallingLeafes;
    public GameObject HeroMivolorEffectPos;
    /// <summary>
    /// Index into HeroOrder of the current hero. Each failure that leaves lives advances it by one.
    /// </summary>
    int _orderNo = 0;
    public int[] HeroOrder = new int[3];
    public int HeroNo;
    public int MivolorEffectNo;
    #region Stamina
    public int MaxStaminaValue;
    public int CurrentStaminaValue;
    int _staminaBouns;
    #endregion
    public int AreaNo;
    public int AreaType;
    public int AreaClearCount;// 현재 구역에서 클리어한 현황
    public int TicketCount;
    public GameObject HeroPos;
    public GameObject IlSumCheck;
    public bool IsStart = false;
    /// <summary>
    /// Judged when the check window closes, then reset to 0.
    /// </summary>
    public int IlSumCount = 0;
    public bool IsIlSum = false;
    public bool IsStop = false;
    public int GoldCount = 0;
    public int CurrentIlSumCount = 0;
    public int CurrentIlSumCombo = 0;
    public int BestIlSumCombo = 0;
    public int CurrentBestIlSumCombo = 0;
    public int TotalIISum = 0;
    public int GradeLevel = 0;
    public int TotalPlayCount = 0;
    public int BestStage = 0;
    public int StageKill = 0;
    public int TotalKill = 0;
    public int MivolorLevel = 0;
    public bool IsMivolorFail = false;
    bool _ilsumStop = false;
    int _illsumorderCount = 0;
    public bool IsGold = false;
    GameObject target;
    Vector3 offset;
    int _heroCount;

    public static Hero Instance
    {
        get
        {
            if (!_instance)
            {
            }
            return _instance;
        }
    }

    void Awake()
    {
        // Global Access
        _instance = this;
        AreaNo = 1;
        DataLoading();
        this.StageLevel = Resources.Load("GameData/StageLevel") as StageLevel;
        #region
        MaxStaminaValue = 100;
        CurrentStaminaValue = 100;
        #endregion
        // Resets the global time scale, since the WaitForSeconds delays below run on scaled time.
        Time.timeScale = 1;
        HeroOrder[0] = 0;
        HeroOrder[1] = 1;
        HeroOrder[2] = 3;
        HeroNo = HeroOrder[0];
        HeroSprite.GetComponent<HeroSpriteChange>().HeroSpriteChanging(HeroNo);
        LifeValue = 3;
    }
    void Start() {

        target = null;
    }
    void MivolorAreaCheck()
    {
        // Example: level 1 gives 0.041 and level 10 gives 0.05. Only the y scale grows; x stays
        // 10.
        float zoneHeight = .04f + this.MivolorLevel * .001f;
        IlSumCheck.transform.localScale = new Vector3(10, zoneHeight, 0);
    }
    private float _y;
    
    void FixedUpdate()
    {
        // The hero's height is cached every physics step, and MivolorEffectChoose uses it to place
        // the effect.
        _y = HeroPos.transform.position.y;
    }
    #region 영혼돌파
    /// <summary>
    /// 영혼돌파 판정을 시작합니다.
    /// 카운트가 5가 되면 성공, 5보다 작으면 실패입니다.
    /// </summary>
    public void IlSumChecking()
    {
        StartCoroutine(IlSumCheckDelay());
    }

    IEnumerator IlSumCheckDelay()
    {
        IlSumCheck.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        IlSumCheck.SetActive(false);
        // A count above 5 matches neither branch, so it is neither a success nor a failure, and
        // only the reset below runs.
        if (IlSumCount < 5)   //만약 에리어 값이 5 보다 작다면 (4이하면)
        {
            MivolorFail();    //실패!
        }
        else if (IlSumCount == 5)
        {
            // A pending gold bonus is used up here and adds one star grade.
            if (IsGold)
            {
                IsGold = false;
                GM.Instance.StarGradeValue++;
            }
            IsIlSum = true;
            GM.Instance.TrueMivolor();

            MivolorEffectChoose(HeroNo);
        }
        IlSumCount = 0;
        yield return null;
    }
    #endregion
    #region 실패
    public void MivolorFail()
    {
        IsIlSum = false;
        IsMivolorFail = true;
        IsGold = false;

        GM.Instance.IsPlayTime = false;
        Debug.Log("IsMivolorFail" + IsMivolorFail);

        // With the starting 3 lives, the first two failures move to HeroOrder index 1 and then 2,
        // which are heroes 1 and 3. The third failure reaches 0 and goes to the continue path.
        LifeValue -= 1;
        if (LifeValue > 0)
        {
            HeroMivolorEffect.SetActive(false);
            _orderNo++;
            HeroNo = HeroOrder[_orderNo];
            HeroSprite.GetComponent<Animator>().SetTrigger("Fail");
            StartCoroutine(IMivolorFailDelay());
        }
        else if (LifeValue <= 0)
        {
            IsStart = false;
            IlSumComboCheck();
            HeroSprite.GetComponent<Animator>().SetTrigger("Die2");
            StartCoroutine(ContinueSelectDelay());
        }
    }
    /// <summary>
    /// ContinueSelectDelay 코루틴호출
    /// </summary>
    IEnumerator ContinueSelectDelay()
    {
        GM.Instance.InGameBGM.Pause();
        yield return new WaitForSeconds(1.3f);
        // The ad continue is offered only while ContinueYes is false and ads are ready. Any other
        // case ends the game.
        if (!GM.Instance.ContinueYes && GM.Instance.UnityAdsReady)
        {
            GM.Instance.Continue(0);
        }
        else
        {
            GM.Instance.GameOver();
        }

        yield return null;
    }
    /// <summary>
    /// 콘티뉴 선택
    /// 광고(0)로 선택시 라이프 1 증가, 영웅을 무작위로 교체
    /// 골드로 선택시 제한시간 15 증가
    /// </summary>
    public void Continue(int _no)
    {
        if (_no == 0)   // 광고
        {
            LifeValue += 1;

            // The int overload of Random.Range excludes the upper bound, so any of the three
            // roster slots can be picked, including the current one.
            int rNo = Random.Range(0, HeroOrder.Length);
            HeroNo = HeroOrder[rNo];
            Debug.Log("HeroNo" + HeroNo);

            HeroSprite.GetComponent<Animator>().SetTrigger("Change");
        }
        else          //골드
        {
            GM.Instance.LimitTime += 15;
        }
        // Marks the continue as used, which blocks a second offer, then resumes through the same
        // FailMivolor call that a normal failure makes.
        GM.Instance.ContinueYes = true;
        GM.Instance.FailMivolor();
    }


    IEnumerator IMivolorFailDelay()
    {

        // Lets the Fail animation play before a life is removed. The combo is reset 1 s after the
        // return to Idle.
        yield return new WaitForSeconds(1.3f);
        Life.Instance.LifeLoose();

        HeroSprite.GetComponent<Animator>().SetTrigger("Idle");
        yield return new WaitForSeconds(1.0f);
        IlSumComboCheck();
        GM.Instance.FailMivolor();

        yield return null;
    }
    #endregion
    #region 필살기발동
    /// <summary>
    /// 필살기 발동
    /// </summary>
    public void MivolorEffectChoose(int _no)
    {
        IlSumCount = 0;
        HeroSprite.GetComponent<Animator>().SetTrigger("IlSum2");
        // Uses fixed x and z with the cached y, so the effect appears level with the hero.
        this.HeroMivolorEffectPos.transform.localPosition = new Vector3(-3.255f, _y, 10f);
        HeroMivolorEffect.SetActive(true);
        this.GetComponent<BoxCollider2D>().isTrigger = true;
        
        StartCoroutine(Mivolor1Delay(_no));

    }

    IEnumerator Mivolor1Delay(int _no)
    {
        // MivolorEffectNo follows HeroNo, not _no: 1 maps to 2, 2 maps to 4, and any other value
        // maps to 3.
        if (HeroNo == 1)
        {
            MivolorEffectNo = 2;
        }
        else if (HeroNo == 2)
        {
            MivolorEffectNo = 4;
        }
        else
        {
            MivolorEffectNo = 3;
        }
        // The trigger name is built from the argument, for example _no 3 fires Pattern_3.
        HeroMivolorEffect.GetComponent<Animator>().SetTrigger("Pattern_" + _no);
        // Leaves fall from 1 s to 3 s, and then the hero jumps and the effect goes back to Idle.
        yield return new WaitForSeconds(1);
        FallingLeafes.SetActive(true);
        yield return new WaitForSeconds(2);
        FallingLeafes.SetActive(false);
        HeroSprite.GetComponent<Animator>().SetTrigger("Jump");
        HeroMivolorEffect.GetComponent<Animator>().SetTrigger("Idle");
        yield return null;
    }
    #endregion
    #region AreaAdd
    public void AreaAdd()
    {
        // Increments AreaNo on the singleton, not necessarily on this object.
        Instance.AreaNo++;
        MapControl.Instance.HeroPosSelect();
        // Enemies are cleared on entering the next area only after a successful special move.
        if(IsIlSum)
        {
            GM.Instance.AllEnemyDie();
        }
        GM.Instance.isMapStop = false;
    }
    #endregion
    #region IlSumCombo
    public void IlSumComboCheck()
    {
        // Saves only when the running combo beats CurrentBestIlSumCombo. That value is seeded from
        // the saved best, so a new save needs an all-time record.
        if(CurrentBestIlSumCombo < CurrentIlSumCombo)
        {
            Debug.Log("CurrentBestIlSumCombo" + CurrentBestIlSumCombo);
            CurrentBestIlSumCombo = CurrentIlSumCombo;
            BestIlSumCombo = CurrentBestIlSumCombo;
            PlayerPrefs.SetInt("BestIlSumCombo", CurrentBestIlSumCombo);
        }
        // The running combo is cleared in memory and in PlayerPrefs after every check, whether or
        // not it set a record.
        CurrentIlSumCombo = 0;
        PlayerPrefs.SetInt("CurrentIlSumCombo",0);
        GM.Instance.IlSumComboTexting();
    }
    #endregion
    /// <summary>
    /// 위험지역에서 화면누름잠시꺼줌
    /// </summary>
    public void AreaClear()
    {
        // Undoes the trigger set in MivolorEffectChoose and resets the per-area slash state.
        this.GetComponent<BoxCollider2D>().isTrigger = false;
        IsIlSum = false;
        IlSumCount = 0;
        IsStart = false;
        IsStop = false;
    }

    /// <summary>
    /// DataLoading
    /// </summary>
    private void DataLoading()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with zero tickets,
        // gold and totals.
        TicketCount = PlayerPrefs.GetInt("TicketCount");
        GoldCount = PlayerPrefs.GetInt("GoldCount");
        this.MivolorLevel = PlayerPrefs.GetInt("MivolorLevel");
        // A value of 0 means no level is saved, and it is treated as level 1.
        if (this.MivolorLevel == 0)
        {
            this.MivolorLevel = 1;
        }
        // Must follow the MivolorLevel load, since the zone size depends on it.
        MivolorAreaCheck();

        TotalIISum = PlayerPrefs.GetInt("TotalIlSum");
        GradeLevel = PlayerPrefs.GetInt("GradeLevel");
        TotalPlayCount = PlayerPrefs.GetInt("TotalPlayCount");
        BestStage = PlayerPrefs.GetInt("BestStage");
        TotalKill = PlayerPrefs.GetInt("TotalKill");
        BestIlSumCombo = PlayerPrefs.GetInt("BestIlSumCombo");
        CurrentIlSumCombo = PlayerPrefs.GetInt("CurrentIlSumCombo");
        CurrentBestIlSumCombo = PlayerPrefs.GetInt("BestIlSumCombo");
    }
}
