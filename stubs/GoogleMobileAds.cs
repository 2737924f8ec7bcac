// A plain stand-in for the Google Mobile Ads SDK, which can't be had here, with only what
// MobileAdsManager calls. There is no ad network: a request loads at once, and a shown interstitial
// is closed by the player at once. It logs what the player sees.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        public event EventHandler OnAdLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) => OnAdLoaded?.Invoke(this, EventArgs.Empty);

        public void Show() => Debug.Log("banner shown");

        public void Hide() => Debug.Log("banner hidden");

        public void Destroy() { }
    }

    public class InterstitialAd
    {
        bool loaded;

        public event EventHandler OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Debug.Log("interstitial shown");
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() => loaded = false;
    }
}
