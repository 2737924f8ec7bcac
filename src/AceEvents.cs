/*
 * Static handlers linking game and ad scripts; each is null until something subscribes.
 */
using System;

public class AceEvents
{
    public static EventHandler showAds;
    public static EventHandler showVideo;
    public static EventHandler CheckIfVideoAvailable;
    public static EventHandler showRewardedCoinPanel;
}
