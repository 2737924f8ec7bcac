using UnityEngine;
using System;

public class MainMenuScreens : MonoBehaviour
{
    public enum Screens { Menu, Game }

    public static Screens currentScreen;
    public GameObject rewardedCoinPanel;

    void OnEnable()
    {
        AceEvents.showRewardedCoinPanel += ShowRewardedCoinPanel;
    }

    void OnDisable()
    {
        AceEvents.showRewardedCoinPanel -= ShowRewardedCoinPanel;
    }

    void ShowRewardedCoinPanel(object obj, EventArgs args)
    {
        rewardedCoinPanel.SetActive(true);
    }

    /// <summary>
    /// Hands on to the in-game respawn, so that one respawn serves both ad managers.
    /// </summary>
    public void OnRespwan()
    {
        FindObjectOfType<Ace_IngameUiControl>().OnRespwan();
    }
}
