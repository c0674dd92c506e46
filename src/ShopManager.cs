/*
 * Runs the lobby shop: opening and closing its panel, granting purchased items and handling the
 * rewarded-ad gold offer. Each grant updates MivolorDataCheck, NinjaDataCheck or PlayerPrefs,
 * marks the item as owned and shows its icon and text in a done message. That message also
 * refreshes the lobby counter through MainLobby2. Owned items are re-marked half a second after
 * start. The ad-gold button is enabled only while UnityAdsCheck reports an ad ready.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour {

    public GameObject ShopGUI;

	public Button AdsGoldGetButton;
    public GameObject AdsetBuyButton;
    public GameObject AdsetDone;

    public GameObject KunoichiBuyButton;
    public GameObject KunoichiBuyDone;

    public GameObject NinjaGUI;

    public GameObject DoneMessageGUI;

    public GameObject[] GetIcon;
    public Text GetText;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(StartDelay());

        
         
    }

    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.5f);
        // The no-ads set counts as owned only when hero 8 is owned and rhkdrhwprj is also 1.
        if (NinjaDataCheck.Instance.HasNinjaNo[8] == 1 && MivolorDataCheck.Instance.rhkdrhwprj == 1)
        {
            AdsetBuyButton.SetActive(false);
            AdsetDone.SetActive(true);
        }

        if (NinjaDataCheck.Instance.HasNinjaNo[4] == 1)
        {
            KunoichiBuyButton.SetActive(false);
            KunoichiBuyDone.SetActive(true);
        }


        yield return null;

    }

    void Update()
    {
        // This is re-evaluated every frame, so the button follows ad availability without any
        // callback.
        if (!UnityAdsCheck.Instance.UnityADSReady)
        {
            AdsGoldGetButton.interactable = false;
        }
        else 
        {
            AdsGoldGetButton.interactable = true;
        
        }
    
    }

    public void OpenShopGUI() {

        MainLobby2.Instance.IsPopUp = true;

        MainLobby2.Instance.OffBlackHoleEffect();

        ShopGUI.SetActive(true);
    
    }

    /// <summary>
    /// The Request methods only forward to the grant method for the same item.
    /// </summary>
    public void RequestAdsSet()
    {
        NoAdsSet();
    }

    public void RequestKunoichiGet()
    {
        KunoichiGet();
    }

    public void RequestGoldGet(int _no)
    {
        GoldGet(_no);
    }

    void GetIconCheck(int _no) 
    {
        // Every icon is hidden first, so only the chosen one shows. Index 0 is ad gold, 1 no-ads,
        // 2 Kunoichi, and 3 and 4 the two gold packs.
        for (int a = 0; a < GetIcon.Length; a++)
        {
            GetIcon[a].SetActive(false);
        }

        GetIcon[_no].SetActive(true);
    
    
    }

    public void NoAdsSet()
    {
        MivolorDataCheck.Instance.BuyedShopItemNo = 1;
        PlayerPrefs.SetInt("rhkdrhwprj", 1);

        // Hero 8 is unlocked through three PlayerPrefs keys plus the in-memory flag, all set
        // together.
        NinjaDataCheck.Instance.HasNinjaNo[8] = 1;
        PlayerPrefs.SetInt("UnlockedDone_8", 1);
        PlayerPrefs.SetInt("HasNinjaNo8", 1);
        PlayerPrefs.SetInt("UnlockedNinja8", 1);

        AdsetBuyButton.SetActive(false);
        AdsetDone.SetActive(true);

        GetIconCheck(1);

        GetText.text = "NOADS & NOTHING NINA UNLOCKED!";
        StartCoroutine(DoneMessageDelay());
    }

    public void KunoichiGet()
    {
        MivolorDataCheck.Instance.BuyedShopItemNo = 2;

        NinjaDataCheck.Instance.HasNinjaNo[4] = 1;
        PlayerPrefs.SetInt("UnlockedDone_4", 1);
        PlayerPrefs.SetInt("HasNinjaNo4", 1);
        PlayerPrefs.SetInt("UnlockedNinja4", 1);

        KunoichiBuyButton.SetActive(false);
        KunoichiBuyDone.SetActive(true);


        GetIconCheck(2);

        GetText.text = "KUNOICHI UNLOCKED!";
        StartCoroutine(DoneMessageDelay());
    
    }

    public void GoldGet(int _value)
    {
        // Only 1 and 12 are handled, granting 10,000 and 120,000 gold; any other value does
        // nothing.
        switch (_value)
        {
            case 1:
                MivolorDataCheck.Instance.GoldCount(10000);;

                GetIconCheck(3);
                GetText.text = "+ 10,000 GOLD!";
                StartCoroutine(DoneMessageDelay());
                break;
            case 12:
                MivolorDataCheck.Instance.GoldCount(120000);;

                GetIconCheck(4);
                GetText.text = "+ 120,000 GOLD!";
                StartCoroutine(DoneMessageDelay());
                break;
        }

       
    
    }

    public void CloseShopGUI()
    {
        MainLobby2.Instance.IsPopUp = false;


        // The theme is refreshed only when OpenMissionListGUI is 0.
        if (MainLobby2.Instance.OpenMissionListGUI == 0)
        {
            MainLobby2.Instance.ThemeCheck();
        }

        ShopGUI.SetActive(false);
    }

    public void ADSGoldASK() {
        UnityAdsCheck.Instance.ShowRewardedAd(1);
    }

    public void AdsGold() {

        // The running count of ad rewards is saved at once, before the gold is added.
        MivolorDataCheck.Instance.BuyedAdsGoldGetCount++;
        PlayerPrefs.SetInt("BuyedAdsGoldGetCount", MivolorDataCheck.Instance.BuyedAdsGoldGetCount);

        MivolorDataCheck.Instance.GoldCount(700);

        GetIconCheck(0);
        GetText.text = "+ 700 GOLD!";
        StartCoroutine(DoneMessageDelay());
    }

    IEnumerator DoneMessageDelay()
    {
        // The lobby counter is refreshed before the message shows. The message then hides itself
        // after one second of scaled time.
        MainLobby2.Instance.MNCountTexting();
        DoneMessageGUI.SetActive(true);
        yield return new WaitForSeconds(1f);
        DoneMessageGUI.SetActive(false);
    
    
    
    
        yield return null;
    }
}
