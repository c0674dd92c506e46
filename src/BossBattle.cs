/*
 * Runs the boss fight. After a short black screen the camera zooms from size 100 down to 1.9, and
 * then each round picks a random attack pattern on the boss animator. Animation events call the
 * public methods to slow time, show the slash button and toggle the blood line. A tap calls
 * BossAttackCheck, and Judge then uses _isBossAttacked to decide whether the boss takes a hit, the
 * boss dies, or the hero dies.
 */
using UnityEngine;
using System.Collections;

public class BossBattle : MonoBehaviour {

    public GameObject Epilogue;
    public GameObject BossArea;

    public Camera MainCamera;

    public AudioSource SoundEffect;

    public Vector3[] SlashBtnPos;

    /// <summary>
    /// Current orthographic size while zooming; 1.9 is the resting size that CameraReset returns
    /// to, and Update shrinks it toward 1.
    /// </summary>
    float _cameraZoom =1.9f;

    float _openCameraSize;

    bool _isZoom;
    bool _isBossAttacked;
    bool _isBattleDone;

    int BattleCount;
    public int IlsumCount;
    int RightNo,LeftNo;

    /// <summary>
    /// Last pattern number for each side, seeded randomly in Awake; BattlePatternCheck never picks
    /// the same number twice in a row.
    /// </summary>
    int _preRightNo = 0, _preLeftNo = 0;

    // Use this for initialization
    void Awake ()
    {
        BossGUI.Instance.BlackGUI.SetActive(true);

        Application.targetFrameRate = 30;
        Screen.SetResolution(1920, 1080, true);

        Time.timeScale = 1;

        _openCameraSize = 100;

        BattleCount = 1;

        _preRightNo = Random.Range(0, 3);
        _preLeftNo = Random.Range(0, 4);
    }

    void Start()
    {
        StartCoroutine(GameStartEvent());
    }

    IEnumerator GameStartEvent()
    {
        yield return new WaitForSeconds(0.1f);

        BossGUI.Instance.BlackGUI.SetActive(false);
        BossGUI.Instance.BlackGUI.SetActive(false);

        // Sixty steps of 3 would take the size from 100 down to -80, so it is clamped at 1.9. The
        // clamp is reached on the 33rd step and the remaining steps only hold it; the 0.0001
        // second wait amounts to one frame per step.
        for (int i = 0; i < 60; i++)
        {
            _openCameraSize -= 3;
            if(_openCameraSize <= 1.9f)
            {
                _openCameraSize = 1.9f;
            }
            MainCamera.orthographicSize = _openCameraSize;
            yield return new WaitForSeconds(0.0001f);
        }

        _openCameraSize = 1.9f;

        StartCoroutine(BattleStartDelay());

        yield return null;
    }


    IEnumerator BattleStartDelay()
    {
        BossGUI.Instance.BattleStartGUI.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        BossGUI.Instance.BattleStartGUI.SetActive(false);

        BossGUI.Instance.GUION();
        BattlePatternCheck();

        yield return null;
    }

    void BattlePatternCheck()
    {
        // Even counts above 1 use the right-side triggers Right_0 to Right_2, and odd counts use
        // the left-side triggers BossBattle_0 to BossBattle_3, so count 1 goes left, 2 right and 3
        // left. The do-while rerolls until the number differs from that side's previous one, which
        // ends because each side has more than one choice.
        if (BattleCount % 2==0 && BattleCount > 1)
        {
            do
            {
                RightNo = Random.Range(0, 3);
            } while (_preRightNo == RightNo);

            _preRightNo = RightNo;

            BossArea.GetComponent<Animator>().SetTrigger("Right_" + RightNo);
        }
        else
        {
            do
            {
                LeftNo = Random.Range(0, 4);
            } while (_preLeftNo == LeftNo);
            _preLeftNo = LeftNo;

            BossArea.GetComponent<Animator>().SetTrigger("BossBattle_" + LeftNo);
        }
    }

    void Update()
    {
        if (_isZoom)
        {
            // Update runs once per frame regardless of timeScale, so at 0.01 per frame the zoom
            // from 1.9 to 1 takes 90 frames.
            _cameraZoom -= 0.01f;
            if (_cameraZoom <= 1)
            {
                _cameraZoom = 1;
            }

            MainCamera.orthographicSize = _cameraZoom;
        }
    }

    public void TimeSlow()
    {
        Time.timeScale = 0.1f;
    }

    public void TimeReset()
    {
        Time.timeScale = 1;
    }

    public void CameraZoom()
    {
        _isZoom = true;
    }

    public void CameraReset()
    {
        _isZoom = false;
        _cameraZoom = 1.9f;
        MainCamera.orthographicSize = _cameraZoom;
    }

    #region Event
    public void BloodLineOn()
    {
        BossGUI.Instance.BloodLineEvent.SetActive(true);
    }

    public void BloodLineOff()
    {
        BossGUI.Instance.BloodLineEvent.SetActive(false);
    }

    public void SlashButtonOn()
    {
        // The int overload of Random.Range excludes its upper bound, so this picks an index from 0
        // to 4 and SlashBtnPos needs at least five entries.
        int SlashNo = Random.Range(0, 5);
        BossGUI.Instance.SlashButton.transform.localPosition = SlashBtnPos[SlashNo];
        BossGUI.Instance.SlashButton.SetActive(true);

        BossArea.GetComponent<Animator>().speed = 1f;
    }

    public void SlashButtonOff()
    {
        BossGUI.Instance.SlashButton.SetActive(false);
        BossArea.GetComponent<Animator>().speed  = 1f;
    }

    #endregion

    /// <summary>
    /// Called when the player taps the slash button. It restores normal time, removes one boss life
    /// and sets _isBossAttacked, which Judge and BossSlashCheck read afterward.
    /// </summary>
    public void BossAttackCheck()
    {
        TimeReset();
        
        _isBossAttacked = true;
        BossGUI.Instance.BossLifeCount--;
        IlsumCount++;
        SoundEffect.Play();
        Debug.Log("BossLife " + BossGUI.Instance.BossLife);

        BossArea.GetComponent<BossBattleAniControl>().HeroIlsum(); 
        SlashButtonOff();
    }

    public void BossSlashCheck()
    {
        if(!_isBossAttacked)
        {
            BossArea.GetComponent<BossBattleAniControl>().BossAttack(); 
        }
       
    }

    /// <summary>
    /// With a hit and lives left, the fight continues through IdleDelay. With a hit and no lives
    /// left, the boss dies. Without a hit, the hero dies and the game-over screen follows.
    /// </summary>
    public void Judge()
    {
        if(_isBossAttacked)
        {
            if(BossGUI.Instance.BossLifeCount > 0)
            {
                Time.timeScale = 0.7f;
                // 보스 피격 애니메이션
                // 아이들로 이동
                BossArea.GetComponent<BossBattleAniControl>().BossHit(); 
                BattleCount++;

                // 전투횟수 증가
                // 전투패턴재생
                _isBossAttacked = false;

                StartCoroutine(IdleDelay());
            }
            else
            {
                // BossClearScene
                Time.timeScale = 0.2f;
                BossArea.GetComponent<BossBattleAniControl>().BossDie();
                StartCoroutine(BossClearDelay());
            }
        }else if(!_isBossAttacked)
        {
            //히어로 피격 애니메이션
            Time.timeScale = 0.2f;
            BossArea.GetComponent<BossBattleAniControl>().HeroDie();
            StartCoroutine(GameOverDelay());
        }
        
    }

    IEnumerator GameOverDelay()
    {
        yield return new WaitForSeconds(0.5f);
        TimeReset();
        yield return new WaitForSeconds(0.5f);
        BossGUI.Instance.BGMOff();
        BossGUI.Instance.BossLifes.SetActive(false);
        BossGUI.Instance.GameOverGUI.SetActive(true);
        yield return null;

    }

    IEnumerator BossClearDelay()
    {
        BossGUI.Instance.BGMOff();
        BossGUI.Instance.BosslifeDown();
        yield return new WaitForSeconds(0.5f);
        TimeReset();

        // Epilogue
        Epilogue.SetActive(true);
        yield return null;

    }

    IEnumerator IdleDelay()
    {
        yield return new WaitForSeconds(0.5f);
        BossGUI.Instance.BosslifeDown();
        Time.timeScale = 1f;
        if (BattleCount % 2 ==0 && BattleCount > 1)
        {
            BossArea.GetComponent<Animator>().SetTrigger("RightIdle");
        }
        else
        {
            BossArea.GetComponent<Animator>().SetTrigger("LeftIdle");
        }

        BattlePatternCheck();
        yield return null;
    }
}
