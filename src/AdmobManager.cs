using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// AdMob for a play scene: a banner from the scene's start, and the interstitial that GM2 asks
/// for at the end of a run. A loaded interstitial sets GM2's ADSOK, which GameoverChooseDelay
/// reads before it calls ShowInterstitialAd.
/// </summary>
public class AdmobManager : MonoBehaviour
{
    [SerializeField] private string bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
    [SerializeField] private string interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    private BannerView bannerView;
    private InterstitialAd interstitial;

    // Use this for initialization
    void Start()
    {
        bannerView = new BannerView(bannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
        bannerView.Show();
    }

    public void DestroyBanner()
    {
        bannerView.Destroy();
    }

    // The banner goes with its object: GM2 removes the object for a no-ads player.
    void OnDestroy()
    {
        bannerView.Destroy();
    }

    public void InterstitialAdCheck()
    {
        interstitial = new InterstitialAd(interstitialAdUnitId);
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    void HandleOnAdLoaded(object sender, EventArgs args)
    {
        GM2.Instance.ADSOK = true;
    }

    public void ShowInterstitialAd()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
