// Stand-in for Google AdMob (GoogleMobileAds.Api): every load succeeds, a shown ad and a removed banner are printed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) { }

        public void Show() { shown = true; Debug.Log("[ad] banner shown"); }

        public void Destroy()
        {
            if (shown) Debug.Log("[ad] banner removed");
            shown = false;
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;

        public InterstitialAd(string adUnitId) { }

        /// <summary>
        /// Raises OnAdLoaded before it returns; the real SDK loads over the network and raises it
        /// later, or raises a failure event instead.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Debug.Log("[ad] interstitial shown");
        }
    }
}
