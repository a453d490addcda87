// Stands in for the rewarded-video and interstitial ad network: by default no rewarded video is ready and none
// completes; interstitials are only counted.
// Stand-in-only API: static void SetRewardedReady(bool ready) (ready: each rewarded video shown completes; not ready
// again after each engine reset); static int InterstitialsShown { get; } (interstitials shown since the last engine
// reset). The other members are the API the game's AdsManager calls.
using System;
using UnityEngine;

public static class AdsStandIn
{
    private static bool rewardedReady;

    public static int InterstitialsShown { get; private set; }

    static AdsStandIn()
    {
        EngineHost.Resetting += () =>
        {
            rewardedReady = false;
            InterstitialsShown = 0;
        };
    }

    public static void SetRewardedReady(bool ready)
    {
        rewardedReady = ready;
    }

    public static bool IsRewardedReady()
    {
        return rewardedReady;
    }

    public static void ShowRewarded(Action<bool> onFinished)
    {
        onFinished?.Invoke(rewardedReady);
    }

    public static void ShowInterstitial()
    {
        InterstitialsShown++;
    }
}
