/*
 * Drives Google Mobile Ads banners and interstitials, and also handles the Unity Ads events the
 * same way AdManager does. Awake publishes the instance through the static main field. Start then
 * requests a banner and an interstitial. The banner hides itself as soon as it first loads and
 * appears only when ShowBannerAds is called. The interstitial is reloaded each time it is closed.
 * A finished rewarded video either grants coins or triggers a respawn, depending on
 * GameController's current state.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class MobileAdsManager : MonoBehaviour
{
    public static MobileAdsManager main;
    BannerView bannerView;
    private InterstitialAd interstitial;

    public string unityADsID = "YOUR_UNITY_ADS_GAME_ID";
    public string rewardString = "rewardedVideo";
    int currencyAmountToAward = 50;

    void Awake()
    {
        // Each instance overwrites main when its Awake runs, so the last one to run wins.
        main = this;
    }

    private void Start()
    {
        RequestBanner(); 
        RequestInterstitial();
    }

    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        // Clean up banner ad before creating a new one.
        if (bannerView != null)
        {
            // Releases the previous banner before the field is overwritten and the reference to it
            // is lost.
            bannerView.Destroy();
        }

        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        // Called when an ad request has successfully loaded.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;

        // Load a banner ad.
        bannerView.LoadAd(this.CreateAdRequest());
    }

    // Create an ad request. 
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        // The handler removes itself, so the hide happens only on the first load and later Show
        // calls stay visible.
        this.bannerView.OnAdLoaded -= this.HandleAdLoaded;
        this.bannerView.Hide();
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    private void RequestInterstitial()
    {
        string adId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        // Same replacement rule as the banner: the old interstitial is destroyed before a new one
        // is created and loaded.
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }


        this.interstitial = new InterstitialAd(adId);
        this.interstitial.LoadAd(this.CreateAdRequest());
    }

    public void ShowInterstitialAds()
    {
        // If the ad has not loaded, nothing is shown and no new load is requested.
        if (interstitial.IsLoaded())
        {
            // The close handler is attached right before Show and detached when it runs, so each
            // show registers it exactly once and leads to a fresh load.
            interstitial.OnAdClosed += HandleInterstitialClosed;
            interstitial.Show();
        }
    }

    public bool IsInterstitialReady()
    {
        return interstitial.IsLoaded();
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        interstitial.OnAdClosed -= this.HandleInterstitialClosed;
        this.RequestInterstitial();
    }

    public void ShowBannerAds()
    {
        Debug.Log("Show Banner Ads");
        if (bannerView != null)
        {
            bannerView.Show();
        }
        else
        {
            // A newly requested banner is hidden by HandleAdLoaded once it loads, so a later call
            // to this method is needed to actually display it.
            RequestBanner();
        }
    }

    public void HideBannerAds()
    {
        Debug.Log("Hide Banner Ads");
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }

    void OnEnable()
    {
        AceEvents.showAds += ShowAd;
        AceEvents.showVideo += ShowRewardedAd;
        AceEvents.CheckIfVideoAvailable += CheckIfVideoAvailable;
        Ace_IngameUiControl.canShowVideo = false;
    }

    void OnDisable()
    {
        AceEvents.showAds -= ShowAd;
        AceEvents.showVideo -= ShowRewardedAd;
        AceEvents.CheckIfVideoAvailable -= CheckIfVideoAvailable;
    }

    private void CheckIfVideoAvailable(object obj, EventArgs args) {
        Ace_IngameUiControl.canShowVideo = isVideoAdAvailable();
    }

    bool isVideoAdAvailable() {
        return Advertisement.IsReady(rewardString);
    }

    public void ShowAd(object obj, EventArgs args)
    {
        Debug.Log("Showing ad");
        // Unlike AdManager, this branch leaves isGameEnd untouched when no ad is ready.
        if (Advertisement.IsReady())
            Advertisement.Show();
    }

    public void ShowRewardedAd(object obj, EventArgs args)
    {
        if (Advertisement.IsReady(rewardString))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewardString, options);
        }
    }

    public void ShowVideoAd()
    {
        // Shows the "video" placement with no readiness check and no callback, so it never grants
        // a reward; isVideoAdReady checks the same placement.
        Advertisement.Show("video");
    }

    private void HandleShowResult(ShowResult result)
    {
        // Only Finished grants anything; Skipped and Failed are just logged.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                playerWatchedVideo();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    void playerWatchedVideo()
    {
        Debug.Log("********user watched complete video ***");

        // In the menu state the coin panel event is invoked with null arguments and then 50 coins
        // are added; every other state respawns through Ace_IngameUiControl.
        if (GameController.Static.currentGameState == GameState.forMenu)
        {            
            AceEvents.showRewardedCoinPanel(null, null);
             TotalCoins.Static.AddCoins(currencyAmountToAward);
        }
        else
        {
            try
            {
                // A missing Ace_IngameUiControl makes FindObjectOfType return null, and the
                // resulting exception is caught and logged.
                FindObjectOfType<Ace_IngameUiControl>().OnRespwan();
            }catch(Exception e)
            {
                Debug.Log(e.ToString());
            }
        }
    }

    /// <summary>
    /// Performs the same check as isVideoAdAvailable, but is public so other code can query it
    /// directly.
    /// </summary>
    public bool isRewardedAdReady()
    {
        return Advertisement.IsReady(rewardString);
    }

    public bool isVideoAdReady()
    {
        return Advertisement.IsReady("video");
    }
}
