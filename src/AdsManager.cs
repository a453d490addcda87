using UnityEngine;

/// <summary>
/// Shows rewarded videos and interstitials through the ad network, and pays a reward only when
/// the video was watched to the end.
/// </summary>
public class AdsManager : PersistentSingleton<AdsManager>
{
    // One rewarded video is worth this much gold (UINote counts videos in this unit).
    public const int GoldPerVideo = 500;

    public bool IsRewardLoaded()
    {
        return AdsStandIn.IsRewardedReady();
    }

    public void _ShowReward(RewardType type)
    {
        ShowReward(type, 0);
    }

    public void ShowVideoReward()
    {
        ShowReward(RewardType.ForCoin, 0);
    }

    /// <summary>
    /// gold is the amount paid for Forx2Coin.
    /// </summary>
    public void ShowReward(RewardType type, int gold)
    {
        AdsStandIn.ShowRewarded(watched =>
        {
            if (watched)
            {
                GiveReward(type, gold);
            }
        });
    }

    void GiveReward(RewardType type, int gold)
    {
        switch (type)
        {
            case RewardType.ForCoin:
                Economy.instance.money += GoldPerVideo;
                break;
            case RewardType.ForFreeTrial:
                this.PostEvent(EventID.OnFreeTrial, true);
                break;
            case RewardType.Forx2Coin:
                Economy.instance.money += gold;
                break;
        }
    }

    /// <summary>
    /// Never shown once ads are removed; skipped once while TimeControlAds.BlockedByFull is set.
    /// </summary>
    public void ShowIntertitial()
    {
        if (StorageLocal.instance.GetRemoveAds())
        {
            return;
        }
        if (TimeControlAds.instance.BlockedByFull)
        {
            TimeControlAds.instance.BlockedByFull = false;
            return;
        }
        AdsStandIn.ShowInterstitial();
    }
}
