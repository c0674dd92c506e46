using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One card per NinjaNo. On enable it chooses between the select, buy and locked states from saved
/// ownership and the unlock rules in NinjaData.
/// </summary>
public class NinjaItems : MonoBehaviour
{
    public AudioClip[] SoundEffect;
    public Transform SelectMarkPos;

    public int NinjaNo;
    public Text NinjaNameText;
    public Text BounsText;
    public Text HpValueText;
    public Text GoldVaueText;
    public Text UnlockedText;

    public GameObject SelectButton;
    public GameObject UnlockInfo;
    public GameObject BuyButton;

    public GameObject SelectMark;
    public GameObject GoldWarringGUI;
    public Text DoneText;

    /// <summary>
    /// The mark is hidden first, then reshown after the delay only if this card's NinjaNo equals
    /// HeroNo.
    /// </summary>
    void OnEnable()
    {
        SelectMark.SetActive(false);
        StartCoroutine(SelectMarkMoveDelay());
        NinjaSelectSetting(NinjaNo);    // 닌자상황 체크
    }

    private void OnDisable()
    {
        SelectMark.SetActive(false);
    }
    /// <summary>
    /// The 0.2 s wait runs after the hide in OnEnable, so the mark ends up on the card whose
    /// NinjaNo equals HeroNo.
    /// </summary>
    IEnumerator SelectMarkMoveDelay()
    {
        yield return new WaitForSeconds(0.2f);
        SelectMarkMove();
        yield return null;
    }

    public void SelectMarkMove()                                                 // 현재 닌자가 스킨으로 사용중이면 마크 표시하기위한 메서드
    {
        if (MivolorDataCheck.Instance.HeroNo == NinjaNo)                     // 제이슨에서 해당 오브젝트의 닌자 번호와 현재 닌자상황 비교
        {
            SelectMark.transform.position = SelectMarkPos.position;                   // 현재 닌자가 스킨으로 사용중이면 마크 표시
            SelectMark.SetActive(true);
            SelectButton.SetActive(true);
        }
    }

    /// <summary>
    /// _no also indexes HasNinjaNo, so it must be 0-99. Each GetData call is a fresh list search.
    /// </summary>
    public void NinjaSelectSetting(int _no)                                      // 닌자 상황 체크메서드 
    {
        NinjaNameText.text = NinjaDataCheck.Instance.GetData(_no).ninjaName;      // 제이슨 체임포로 해당 닌자 텍스트 넣기
        BounsText.text = NinjaDataCheck.Instance.GetData(_no).bonusText;          // 제이슨 체임포로 해당닌자 보너스 텍스트 넣기
        HpValueText.text = NinjaDataCheck.Instance.GetData(_no).HpText;           // 제이슨 체임포로 해당닌자 하트수 텍스트 넣기
        GoldVaueText.text = string.Empty + NinjaDataCheck.Instance.GetData(_no).goldPrice;   // 제이슨 체임포로 해당닌자 구매가격 텍스트 넣기
        // "None" in the data means no bonus; a single space is shown instead of the word.
        switch (NinjaDataCheck.Instance.GetData(_no).bonusText)                    // 제이슨에 해당하는 닌자가 보조능력이 있는지 체크후 있으면 텍스트 넣기
        {
            case "None":
                BounsText.text = " ";
                break;
            default:
                BounsText.text = NinjaDataCheck.Instance.GetData(_no).bonusText;
                break;
        }

        switch (NinjaDataCheck.Instance.GetData(_no).UnlockText)                     // 제이슨에 해당하는 닌자가 해금조건이 있는지 체크후 있으면 텍스트 넣기
        {
            case "None":
                UnlockedText.text = " ";
                break;
            default:
                UnlockedText.text = NinjaDataCheck.Instance.GetData(_no).UnlockText;
                break;
        }


        // Saved ownership wins over every unlock rule below.
        if (NinjaDataCheck.Instance.HasNinjaNo[_no] == 1)                            // 제이슨에 해당하는 닌자의 보유여부 체크
        {
            UnlockItem();                                                             // 최종 해당 닌자의 버튼을 선택가능 으로 변화
        }
        else
        {
            switch (NinjaDataCheck.Instance.GetData(_no).UnlockType)                 // 미보유 상태일경우 제이슨에 해당하는 닌자의 해금타입 찾기
            {
                // An unlock type of "None" shows the select button without calling UnlockItem, so
                // nothing is saved until the ninja is picked.
                case "None":
                    BuyButton.SetActive(false);                          // 제이슨에서 해금타입이 없는경우
                    UnlockInfo.SetActive(false);                         // 최종 해당 닌자의 버튼을 선택가능 으로 변화
                    SelectButton.SetActive(true);
                    break;
                // Boss, Level and ADS are gates. Once a gate is met, GoldCondtion decides between
                // buying and a free unlock. An unknown type string leaves the buttons as they
                // were.
                case "Boss":                                                         // 제이슨에서 해금 타입이 보스처치일경우
                    if (MivolorDataCheck.Instance.BossClear[NinjaDataCheck.Instance.GetData(_no).UnlockBossNo] == 1)  // 보스 클리어했는가
                    {
                        GoldCondtion();                                              // 고오드 여부 체크로 넘어감
                    }
                    else
                    {
                        LockItem();                                                   // 최종 해당 닌자의 버튼을 선택불가 으로 변화
                    }
                    break;
                case "Level":                                                        // 제이슨에서 해금 타입이 닌자 레벨일경우
                    if (MivolorDataCheck.Instance.NinjaLevel >= NinjaDataCheck.Instance.GetData(_no).UnlockLevel)  // 현제 닌자레벨이 제이슨에 정의된 요구 닌자 레벨보다 높으면
                    {
                        GoldCondtion();                                              // 고오드 여부 체크로 넘어감
                    }
                    else
                    {
                        LockItem();                                                   // 최종 해당 닌자의 버튼을 선택불가 으로 변화
                    }
                    break;
                case "Money":                                                        // 제이슨에서 해금 타입이 돈일 경우     
                    GoldCondtion();                                                  // 고오드 여부 체크로 넘어감
                    break;
                case "ADS":                                                          // 제이슨에서 해금 타입이 광고일경우
                    if (MivolorDataCheck.Instance.AdsViewCount >= NinjaDataCheck.Instance.GetData(_no).UnlockAds)  // 현재 광고 제이슨에 정의되어있는 광고보다 높으면
                    {
                        GoldCondtion();                                                   // 고오드 여부 체크로 넘어감
                    }
                    else
                    {
                        // Shows ad progress, for example "ADSVIEW\n(2/5)" after two of five views.
                        UnlockedText.text = "ADSVIEW\n(" + MivolorDataCheck.Instance.AdsViewCount + "/"      // 광고버튼일경우 광고횟수 체크 버튼 내부 문구 수정
                                                         + NinjaDataCheck.Instance.GetData(_no).UnlockAds + ")"; 
                        LockItem();                                                       // 최종 해당 닌자의 버튼을 선택불가 으로 변화
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the price through the NinjaNo field, not _no. The two agree when NinjaSelectSetting is
    /// called with NinjaNo, as OnEnable does.
    /// </summary>
    void GoldCondtion()                                                               // 제이슨에서 해금 타입이 돈일경우
    {
        if (NinjaDataCheck.Instance.GetData(NinjaNo).goldPrice > 0)                       // 가격이 0이상이면
        {
            BuyInfo();                                                                 // 구매창으로 변경
        }
        else
        {
            // A price of 0 unlocks and saves ownership as soon as the card is shown.
            UnlockItem();                                                              // 가격이 0일경우 해당 닌자의 버튼을 선택가능 으로 변화
        }
    }

    void BuyInfo()                                                                            // 구매가능을 표시 하기 위함
    {
        UnlockInfo.SetActive(false);                                                                  // 구매불가 표시 닫기
        BuyButton.SetActive(true);                                                                        // 구매버튼 표시
        SelectButton.SetActive(false);                                                                    // 선택버튼 닫기
    }

    void LockItem()                                                                           // 구매불가능를 표시 하기 위함
    {
        UnlockInfo.SetActive(true);                                                                    // 구매불가 표시 띄우기
        BuyButton.SetActive(false);                                                                    // 구매버튼 닫기
        SelectButton.SetActive(false);                                                                  // 선택버튼 닫기
    }

    /// <summary>
    /// Writes ownership both in memory and to PlayerPrefs. Used by free unlocks, buys and every
    /// selection.
    /// </summary>
    void UnlockItem()                                                                             // 해당 닌자의 버튼을 선택가능 으로 변화하기 위함
    {
        NinjaDataCheck.Instance.HasNinjaNo[NinjaNo] = 1;                                                  // 보유 표시
        PlayerPrefs.SetInt("HasNinjaNo" + NinjaNo, 1);                                     // 해금이 되었다는 표식 저장
        BuyButton.SetActive(false);                                                                  // 구매버튼 닫기
        UnlockInfo.SetActive(false);                                                                 // 구매불가능 표시 닫기
        SelectButton.SetActive(true);                                                                // 선택버튼 표시
    }

    /// <summary>
    /// Gold is deducted and ownership saved at once; PushSelectButtonDelay selects the ninja about
    /// 1.7 s later.
    /// </summary>
    public void PushBuyButton()                                                      // 돈 주고 구매할때 쓰는 메서드 
    {
        // MNCount serves as the gold balance here, and GoldCount receives the negated price.
        if (MivolorDataCheck.Instance.MNCount >= NinjaDataCheck.Instance.GetData(NinjaNo).goldPrice)     // 만약 현재 고오드량이 제이슨체의 구매 가격과 같거나 높은지 비교
        {
            MivolorDataCheck.Instance.GoldCount(-NinjaDataCheck.Instance.GetData(NinjaNo).goldPrice);  // 닌자사용 후 메인으로 돌아가면 골드량 차감된걸 표시
            MainLobby2.Instance.MNCountTexting();                                                // 수정된 고오드 로비UI에표시
            UnlockItem();
            StartCoroutine(PushSelectButtonDelay());                                       // 잠띠후 자동으로 선택되도록 스래드
        }
        else
        {
           StartCoroutine(GoldWarringGUIDelay());                                        // 고오드가 없을경우 스래드
        }
    }

    /// <summary>
    /// The message blinks three times: 0.5 s on, 0.1 s off, for 1.7 s in total. SoundEffect needs
    /// at least three clips.
    /// </summary>
    IEnumerator GoldWarringGUIDelay()                                           // 고오드 부족 경고 표시
    {
        // 효과음 및 문구
        GetComponent<AudioSource>().clip = SoundEffect[2];
        GetComponent<AudioSource>().Play();
        DoneText.text = "NOT ENUGH GOLD !!!";
        GoldWarringGUI.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        DoneText.text = string.Empty;
        yield return new WaitForSeconds(0.1f);
        DoneText.text = "NOT ENUGH GOLD !!!";
        yield return new WaitForSeconds(0.5f);
        DoneText.text = string.Empty;
        yield return new WaitForSeconds(0.1f);
        DoneText.text = "NOT ENUGH GOLD !!!";
        yield return new WaitForSeconds(0.5f);
        DoneText.text = string.Empty;
        GoldWarringGUI.SetActive(false);
        yield return null;
    }

    /// <summary>
    /// Selecting also calls UnlockItem, so picking a ninja always saves ownership.
    /// </summary>
    public void PushSelectButton()                                                          // 스킨 선택할때 쓰는 메서드
    {
        GetComponent<AudioSource>().clip = SoundEffect[0];                               // 효과음설정
        GetComponent<AudioSource>().Play();                                              // 효과음 실행
        MivolorDataCheck.Instance.HeroNo = NinjaNo;                                            // 제이슨에 해당하는 닌자번호 저장
        // Saved under "HeroNo", the key NinjaManagerGUI reads on enable.
        PlayerPrefs.SetInt("HeroNo", NinjaNo);                                        // 저장값 로드를 위해 세이브파일에 영역지정후 해당 닌자 번호 저장
        UnlockItem();                                                                     // 해당 닌자의 버튼을 선택가능 으로 변화하기 위해 메서드 소환
        // The mark is hidden before it moves and then reshown, so it never appears at the old
        // position.
        SelectMark.SetActive(false);                                                                    // 선택마크 닫기
        SelectMark.transform.position = SelectMarkPos.position;                                 // 선텍마크 해당 닌자 위치로 이동
        SelectMark.SetActive(true);                                                                     // 선택마크 표시
    }

    /// <summary>
    /// Same 1.7 s blink as the warning, then selects the ninja. "UnlockedDone_" is a separate key
    /// from "HasNinjaNo".
    /// </summary>
    IEnumerator PushSelectButtonDelay()                                         // 고오드로 선택 가능하게 효과음 및 표시
    {
        GetComponent<AudioSource>().clip = SoundEffect[1];
        PlayerPrefs.SetInt("UnlockedDone_" + NinjaNo, 1);
        GetComponent<AudioSource>().Play();
        DoneText.text = "WELL DONE !!!";
        GoldWarringGUI.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        DoneText.text = string.Empty;
        yield return new WaitForSeconds(0.1f);
        DoneText.text = "WELL DONE !!!";
        yield return new WaitForSeconds(0.5f);
        DoneText.text = string.Empty;
        yield return new WaitForSeconds(0.1f);
        DoneText.text = "WELL DONE !!!";
        yield return new WaitForSeconds(0.5f);
        DoneText.text = string.Empty;
        GoldWarringGUI.SetActive(false);
        PushSelectButton();
        yield return null;
    }

}
