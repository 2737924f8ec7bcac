// A plain stand-in for the Unity Ads SDK, which can't be had here. There is no ad network, so it holds
// the two settings that the example and tests give it: which placements are filled, and what the
// viewer does with a video that is shown.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ISet<string> filledPlacements = new HashSet<string>();
        public static ShowResult viewerResult = ShowResult.Finished;

        public static bool IsReady() => IsReady("video");

        public static bool IsReady(string placementId) => filledPlacements.Contains(placementId);

        public static void Show() => Show("video");

        public static void Show(string placementId) => Show(placementId, null);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            var result = IsReady(placementId) ? viewerResult : ShowResult.Failed;
            Debug.Log("Unity Ads shows " + placementId + ": " + result);
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}
