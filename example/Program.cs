// Plays the engine's part for the ad scripts: builds the scene, wakes its objects as Unity would, and
// passes on the player's input.
//   dotnet run --project example -- MANAGER STATE READY VIEWER STEP...
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public static class Program
{
    public static void Main(string[] args)
    {
        // Four arguments are required; with fewer, indexing throws IndexOutOfRangeException.
        BuildScene(args[0], args[1], args[2], args[3]);
        // Steps are whatever follows the first four arguments, run in order.
        foreach (var step in args[4..])
            Step(step);
        Console.WriteLine(State());
    }

    public static GameObject BuildScene(string manager, string state, string ready, string viewer)
    {
        // "-" means no placement is filled; otherwise it is a comma list, so "video,rewardedVideo"
        // fills two placements.
        Advertisement.filledPlacements = new HashSet<string>(ready == "-" ? new string[0] : ready.Split(','));
        // Parse is case-sensitive and throws on a name outside ShowResult.
        Advertisement.viewerResult = Enum.Parse<ShowResult>(viewer);
        bool play = state == "play";
        var scene = new GameObject();
        scene.AddComponent<GameController>().currentGameState = play ? GameState.forPlay : GameState.forMenu;
        scene.AddComponent<TotalCoins>();
        scene.AddComponent<Ace_IngameUiControl>();
        // The panel is a separate GameObject, so hiding it reaches no scene component; it starts
        // hidden.
        var panel = scene.AddComponent<MainMenuScreens>().rewardedCoinPanel = new GameObject();
        panel.SetActive(false);
        // Any name but AdManager gives MobileAdsManager.
        if (manager == nameof(AdManager))
            scene.AddComponent<AdManager>();
        else
            scene.AddComponent<MobileAdsManager>();
        MainMenuScreens.currentScreen = play ? MainMenuScreens.Screens.Game : MainMenuScreens.Screens.Menu;
        Ace_IngameUiControl.isGameEnd = play;
        // Start is sent last, after every component's Awake and OnEnable and after the static
        // flags above are set.
        scene.SendMessage("Start");
        return scene;
    }

    // check, showAds and showVideo raise the game's events; any other step calls MobileAdsManager.
    public static void Step(string step)
    {
        switch (step)
        {
            case "check": AceEvents.CheckIfVideoAvailable?.Invoke(null, EventArgs.Empty); break;
            case "showAds": AceEvents.showAds?.Invoke(null, EventArgs.Empty); break;
            case "showVideo": AceEvents.showVideo?.Invoke(null, EventArgs.Empty); break;
            default:
                // GetMethod looks up a public method by exact name; an unknown name gives null,
                // and the call then throws NullReferenceException.
                var value = typeof(MobileAdsManager).GetMethod(step).Invoke(MobileAdsManager.main, null);
                // Invoke gives null for void methods, so only methods with a result print, like
                // "isVideoAdReady: False".
                if (value != null)
                    Console.WriteLine(step + ": " + value);
                break;
        }
    }

    /// <summary>
    /// FindObjectOfType skips inactive objects, so after the scene is deactivated this throws
    /// NullReferenceException.
    /// </summary>
    public static string State() =>
        $"coins={TotalCoins.Static.coins} canShowVideo={Ace_IngameUiControl.canShowVideo} " +
        $"isGameEnd={Ace_IngameUiControl.isGameEnd} " +
        $"coinPanel={UnityEngine.Object.FindObjectOfType<MainMenuScreens>().rewardedCoinPanel.activeSelf}";
}
