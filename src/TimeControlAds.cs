using UnityEngine;

/// <summary>
/// Kept across scene loads. BlockedByFull is set right before a rewarded video so that the next
/// interstitial is skipped (AdsManager.ShowIntertitial clears it).
/// </summary>
public class TimeControlAds : SinglentonMonoBehaviour<TimeControlAds>
{
    public bool BlockedByFull;

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
    }
}
