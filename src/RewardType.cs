/// <summary>
/// What a watched rewarded video pays out (see AdsManager).
/// </summary>
public enum RewardType
{
    ForCoin,
    ForFreeTrial,
    Forx2Coin
}
