using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the time bar. Time drains every frame and is refilled or reduced by TimeBonus, and the
/// caution flash plays while time is low.
/// </summary>
public class Limitime : MonoBehaviour { // 제한시간바 컨트롤 클래스
    private float _cautionlimitTime;
    private float _damage;

    public Slider LimitTimeBar; // 제한시간바 슬라이더

    public Text LimitTimeText; // 제한시간바 텍스트
    public GameObject LimitTimeBonus; // 체력증가시 출력되는 텍스트

    public float MaxLimitTime; // 최대 제한시간
    public Image TimeGauge;
    public Color[] Caution; // 제한시간이 부족할 때 게이지에 표시되는 색상들
    private bool _isCaution;
    private bool _isCautionStart;

    private void OnEnable()
    {
        LimitTimeBar.maxValue = Hero2.Instance.LimitTime; // Hero의 최대 제한시간을 슬라이더의 최대값에 세팅
        LimitTimeBar.value = Hero2.Instance.LimitTime; // Hero의 최대 제한시간을 슬라이더의 현재값에 세팅

        MaxLimitTime = Hero2.Instance.LimitTime; // Max제한시간에 Hero의 제한시간 삽입

        // Both values are fixed from the time left when the component is enabled. For example,
        // LimitTime 20 gives a caution threshold of 6 and a hit cost of 2.
        _cautionlimitTime = Hero2.Instance.LimitTime * 0.3f; // 제한시간 의 30%에 도달하면 Caution Animation 시작
        _damage = Hero2.Instance.LimitTime * 0.1f; // 적에게 공격받을 시 제한시간의 10% 차감
    }

    void Update()
    {
        // While paused, neither the drain nor the timeout check runs.
        if (MivolorDataCheck.Instance.TimePause)
        {
            return;
        }

        if (GM2.Instance.IsGameStart && GM2.Instance.IsPlayTime) // 시간 차감 시스템
        {
            if (GM2.Instance.IsSlow)
            {
                // The slow mode drains at a fifth of the normal rate: 0.1 per second instead of
                // 0.5.
                Hero2.Instance.LimitTime -= 0.1f * Time.deltaTime;
            }
            else
            {

                Hero2.Instance.LimitTime -= 0.5f * Time.deltaTime;
            }

            // _isCautionStart stays true until the coroutine itself ends, so only one caution loop
            // runs at a time.
            if (Hero2.Instance.LimitTime <= _cautionlimitTime && !_isCautionStart) // Caution Animation 제어
            {
                _isCaution = true; // 제한시간 값이 Caution Value보다 낮을 시 Caution Animation On
                _isCautionStart = true; // Caution Animation Play On
                StartCoroutine(CautionDelay());
            }

            LimitTimeBar.value = Hero2.Instance.LimitTime; // 연출 시간의 경과에 따라 Limit Time Bar를 제어
            if (Hero2.Instance.LimitTime > _cautionlimitTime && _isCautionStart)
            {
                _isCaution = false; // Caution Animation Off
            }
            if (Hero2.Instance.LimitTime <= 0)
            {
                LimitTimeText.GetComponent<Text>().text = string.Empty + 0; // 제한시간이 0에 도달했을 시 숫자 0에서 멈춤
            }
            // Death fires at -0.1 rather than 0, so the bar sits at zero briefly first. IsDie
            // keeps TimeOut from running more than once.
            if (Hero2.Instance.LimitTime <= -0.1f && !Hero2.Instance.IsDie)
            {
                Hero2.Instance.IsDie = true;
                GM2.Instance.InGameBGM.Pause();
                Hero2.Instance.LimitTime = 0; // 제한시간이 -값으로 내려갈 시 0으로 세팅
                GetComponent<AudioSource>().Stop(); // 사운드 종료
                Hero2.Instance.TimeOut(); // TimeOut() 함수 실행
            }
        }
    }

    IEnumerator CautionDelay() // 잔여 제한시간이 적으면 Caution Animation 실행
    {
        // Caution needs at least four colours. Index 0 is the normal colour, restored when the
        // loop ends.
        TimeGauge.color = Caution[1];
        yield return new WaitForSeconds(0.1f);

        TimeGauge.color = Caution[2];
        yield return new WaitForSeconds(0.1f);

        TimeGauge.color = Caution[3];
        yield return new WaitForSeconds(0.1f);

        // _isCaution is re-checked only after each 0.3 s colour cycle, so the flash can run on
        // briefly after time rises above the threshold.
        if (_isCaution)
        {
            GetComponent<AudioSource>().Play();
            StartCoroutine(CautionDelay());
        }
        else
        {
            TimeGauge.color = Caution[0];
            GetComponent<AudioSource>().Stop(); // Caution 사운드 종료
            _isCautionStart = false;
        }

        yield return null;
    }

    public void AttackDamage() // 적 공격받을 시 제한시간의 10% 차감
    {
        TimeBonus(-_damage);
    }

    public void TimeBonus(float _value) // 시간 증감 처리
    {
        StartCoroutine(TimeBonusDelay(_value));
    }

    IEnumerator TimeBonusDelay(float _value)
    {
        if (_value > 0) // 체력증가시 증가량을 텍스트로 표시
        {
            // The shown amount is ten times the value, truncated. A bonus of 1.55 displays "+ 15".
            int _time = (int)(_value * 10);
            LimitTimeBonus.GetComponent<Text>().text = "+ " + _time + string.Empty;
            LimitTimeBonus.SetActive(true); // 체력증가 텍스트 Active
        }

        Hero2.Instance.LimitTime += _value; // Hero2의 LimitTime 변수 할당

        // The clamp is applied after adding, so overshoot is cut back to the maximum. Negative
        // results are left for Update to handle.
        if (MaxLimitTime <= Hero2.Instance.LimitTime) // Hero의 Limit Time이 최대 Limit Time 수치를 초과하지 못하도록 설정
        {
            Hero2.Instance.LimitTime = MaxLimitTime;
            LimitTimeBar.value = MaxLimitTime;
        }

        LimitTimeBar.value = Hero2.Instance.LimitTime;

        yield return new WaitForSeconds(1.5f);

        LimitTimeBonus.SetActive(false); // 체력증가 텍스트 1.5초 후 Disable

        yield return null;
    }
}
