/*
 * Routes three static AceEvents to Unity Ads while the component is enabled: one shows an
 * interstitial, one shows a rewarded video, and one checks whether a rewarded video is ready. The
 * result is written to Ace_IngameUiControl.canShowVideo. A rewarded show reports back through
 * HandleShowResult, and only a finished view reaches playerWatchedVideo, which grants the reward.
 * The other outcomes, and the case where no ad is ready, set Ace_IngameUiControl.isGameEnd.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;
public class AdManager : MonoBehaviour
{
    public string unityADsID = "YOUR_UNITY_ADS_GAME_ID";
    public string rewardString = "rewardedVideo";
    int currencyAmountToAward = 50;

    private void OnEnable()
    {
        AceEvents.showAds += ShowAd;
        AceEvents.showVideo += ShowRewardedAd;
        AceEvents.CheckIfVideoAvailable += CheckIfVideoAvailable;
        // The flag starts false on every enable and becomes true only after a
        // CheckIfVideoAvailable event finds the rewarded placement ready.
        Ace_IngameUiControl.canShowVideo = false;
    }

    private void OnDisable()
    {
        // Removing the same handlers stops the static events from calling into a disabled or
        // destroyed component.
        AceEvents.showAds -= ShowAd; 
        AceEvents.showVideo -= ShowRewardedAd;
        AceEvents.CheckIfVideoAvailable -= CheckIfVideoAvailable;
    }

    private void CheckIfVideoAvailable(object obj, EventArgs args)
    {
        Ace_IngameUiControl.canShowVideo = isVideoAdAvailable();
    }

    bool isVideoAdAvailable()
    {
        return Advertisement.IsReady(rewardString);
    }

    public void ShowAd(object obj, EventArgs args)
    {
        Debug.Log("Showing ad");
        // The call without an argument checks the default placement, not rewardString.
        if (Advertisement.IsReady())
            Advertisement.Show();
        else
        {
            Ace_IngameUiControl.isGameEnd = false;
        }
    }

    public void ShowRewardedAd(object obj, EventArgs args)
    {
        Debug.Log("-------ShowRewardedAd------");
        if (Advertisement.IsReady(rewardString))
        {
            Debug.Log("-------IsReady------");
            // Only this path attaches a result callback, so a plain ShowAd never leads to a
            // reward.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewardString, options);
        }
        else
        {
            Debug.Log("-------NotReady------");
            Ace_IngameUiControl.isGameEnd = false;
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        // Finished grants the reward, while Skipped and Failed set isGameEnd to true, which is the
        // opposite of the not-ready branch.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                playerWatchedVideo();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                Ace_IngameUiControl.isGameEnd = true;
                break;
            case ShowResult.Failed:
                Ace_IngameUiControl.isGameEnd = true;
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    void playerWatchedVideo()
    {
        Debug.Log("********user watched complete video ***");

        // The menu screen grants coins; any other screen gets a respawn instead.
        if (MainMenuScreens.currentScreen == MainMenuScreens.Screens.Menu)
        {
            TotalCoins.Static.AddCoins(currencyAmountToAward);
        }
        else
        {
            // FindObjectOfType returns null when no MainMenuScreens exists in the scene, so the
            // resulting NullReferenceException is caught and logged.
            try
            {
                FindObjectOfType<MainMenuScreens>().OnRespwan();
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
        }
    }


}
