using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsCheck : MonoBehaviour
{
    private static UnityAdsCheck _instance;
    [SerializeField] private string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField] private string iosGameId = "YOUR_IOS_GAME_ID";
    [SerializeField] private bool testMode;

    public GameObject Continue2GUI, ShopAds;

    public bool UnityADSReady;

    public int ADSNo;

    public static UnityAdsCheck Instance
    {
        get
        {
            if (!_instance)
                return null;

            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;

        string gameId = null;
#if UNITY_ANDROID
        gameId = androidGameId;
#elif UNITY_EDITOR_WIN
        gameId = androidGameId;
#else
        gameId = iosGameId;
#endif
        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(gameId, testMode);
        }


    }


    void Update()
    {


        if (Advertisement.IsReady("rewardedVideo"))
        {
            UnityADSReady = true;
        }

    }

    public void ShowRewardedAd(int _no)
    {
        ADSNo = _no;

        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);

        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:


                switch (ADSNo)
                {
                    case 0:
                        MivolorDataCheck.Instance.ADSViewCounting();
                        GM2.Instance.Adviewed = false;
                        Continue2GUI.GetComponent<Continue2GUI>().ContinueResult();
                        break;
                    case 1:
                        MivolorDataCheck.Instance.ADSViewCounting();
                        ShopAds.GetComponent<ShopManager>().AdsGold();
                        break;
                    case 2:
                        MivolorDataCheck.Instance.ADSViewCounting();
                        Hero.Instance.Continue(GM.Instance.ContinueNo);
                        break;
                }




                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    void ADSCheck(int i)
    {
        if (i == 1)
        {
        }
    }
}
