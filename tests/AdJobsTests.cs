/*
 * Runs the example's BuildScene, Step and State with each ad manager and checks the printed state
 * and the logged lines. Each test points Console at its own StringWriter, which Seen searches by
 * substring. Console, the ad settings, the static flags and the list FindObjectOfType searches are
 * shared, so tests run one at a time. Dispose deactivates each scene so that later lookups pass
 * over it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the scene as the example does, and takes it down again when done.
public class AdJobsTests : IDisposable
{
    readonly StringWriter log = new StringWriter();
    GameObject scene;

    /// <summary>
    /// Console output is process-wide, which is why parallel runs are off.
    /// </summary>
    public AdJobsTests() => Console.SetOut(log);

    /// <summary>
    /// scene is still null if the test threw before Run.
    /// </summary>
    public void Dispose() => scene?.SetActive(false);

    string Run(string manager, string state, string ready, string viewer, params string[] steps)
    {
        scene = Program.BuildScene(manager, state, ready, viewer);
        foreach (var step in steps)
            Program.Step(step);
        return Program.State();
    }

    /// <summary>
    /// Trim drops the '\r' left by Windows line endings; matching is by substring, so "AdReady"
    /// catches both ready checks.
    /// </summary>
    string[] Seen(string what) => log.ToString().Split('\n').Where(line => line.Contains(what)).Select(line => line.Trim()).ToArray();

    [Theory]
    [InlineData("AdManager")]
    [InlineData("MobileAdsManager")]
    public void VideoCheckAsksTheRewardedVideo(string manager)
    {
        // Set true first, so the assertion shows that building the scene resets it to False.
        Ace_IngameUiControl.canShowVideo = true;
        Assert.Contains("canShowVideo=False", Run(manager, "menu", "rewardedVideo", "Finished"));
        Program.Step("check");
        Assert.True(Ace_IngameUiControl.canShowVideo);
    }

    [Theory]
    [InlineData("AdManager", "video", "isGameEnd=True", 1)]
    [InlineData("AdManager", "-", "isGameEnd=False", 0)]
    [InlineData("MobileAdsManager", "video", "isGameEnd=True", 1)]
    [InlineData("MobileAdsManager", "-", "isGameEnd=True", 0)]
    public void ShowAdsShowsTheReadyAd(string manager, string ready, string gameEnd, int shown)
    {
        // With "-" no ad shows; AdManager then clears isGameEnd, which BuildScene set True for
        // play, while MobileAdsManager leaves it set.
        Assert.Contains(gameEnd, Run(manager, "play", ready, "Finished", "showAds"));
        Assert.Equal(shown, Seen("Unity Ads shows video: Finished").Length);
    }

    /// <summary>
    /// Only a Finished menu video gives 50 coins. A Finished play video clears isGameEnd instead,
    /// as does AdManager's with only "video" filled, and only MobileAdsManager opens the coin
    /// panel.
    /// </summary>
    [Theory]
    [InlineData("MobileAdsManager", "menu", "rewardedVideo", "Finished", "coins=50 canShowVideo=False isGameEnd=False coinPanel=True")]
    [InlineData("MobileAdsManager", "play", "rewardedVideo", "Finished", "coins=0 canShowVideo=False isGameEnd=False coinPanel=False")]
    [InlineData("MobileAdsManager", "play", "rewardedVideo", "Skipped", "coins=0 canShowVideo=False isGameEnd=True coinPanel=False")]
    [InlineData("AdManager", "menu", "rewardedVideo", "Finished", "coins=50 canShowVideo=False isGameEnd=False coinPanel=False")]
    [InlineData("AdManager", "play", "rewardedVideo", "Finished", "coins=0 canShowVideo=False isGameEnd=False coinPanel=False")]
    [InlineData("AdManager", "play", "rewardedVideo", "Skipped", "coins=0 canShowVideo=False isGameEnd=True coinPanel=False")]
    [InlineData("AdManager", "play", "video", "Failed", "coins=0 canShowVideo=False isGameEnd=False coinPanel=False")]
    [InlineData("AdManager", "play", "rewardedVideo", "Failed", "coins=0 canShowVideo=False isGameEnd=True coinPanel=False")]
    public void RewardedVideoRewardsThePlayer(string manager, string state, string ready, string viewer, string expected)
    {
        Assert.Equal(expected, Run(manager, state, ready, viewer, "showVideo"));
    }

    [Theory]
    [InlineData("AdManager")]
    [InlineData("MobileAdsManager")]
    public void DisabledManagerAnswersNoMore(string manager)
    {
        Run(manager, "menu", "video,rewardedVideo", "Finished");
        // Deactivating sends OnDisable to every scene component; neither event should then reach
        // Unity Ads.
        scene.SetActive(false);
        Program.Step("showAds");
        Program.Step("showVideo");
        Assert.Empty(Seen("Unity Ads shows"));
    }

    [Fact]
    public void MobileAdsManagerAsksAndShowsByPlacement()
    {
        // The viewer would skip, but ShowVideoAd logs Failed, since only rewardedVideo is filled
        // and Advertisement.Show fails a placement that is not filled.
        Run("MobileAdsManager", "menu", "rewardedVideo", "Skipped", "isVideoAdReady", "isRewardedAdReady", "ShowVideoAd");
        Assert.Equal(new[] { "isVideoAdReady: False", "isRewardedAdReady: True" }, Seen("AdReady"));
        Assert.Equal(new[] { "Unity Ads shows video: Failed" }, Seen("Unity Ads shows"));
    }

    [Fact]
    public void BannerHidesOnLoadAndShowsOnRequest()
    {
        Run("MobileAdsManager", "play", "-", "Finished", "ShowBannerAds", "HideBannerAds");
        Assert.Equal(new[] { "banner hidden", "banner shown", "banner hidden" }, Seen("banner "));
    }

    [Fact]
    public void InterstitialIsRequestedAgainAfterClosing()
    {
        // InterstitialAd.Show clears loaded, so a True answer after the second show means the ad
        // was requested again after closing.
        Run("MobileAdsManager", "play", "-", "Finished", "ShowInterstitialAds", "ShowInterstitialAds", "IsInterstitialReady");
        Assert.Equal(2, Seen("interstitial shown").Length);
        Assert.Equal(new[] { "IsInterstitialReady: True" }, Seen("IsInterstitialReady"));
    }
}
