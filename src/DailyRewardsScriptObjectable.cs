/*
 * Data asset for one daily reward: id, display name, background sprite and gold amount.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "DailyReward", order = 1)]
public class DailyRewardsScriptObjectable : ScriptableObject
{
    public string ID;
    public string NameDaily = string.Empty;
    public Sprite BGDaily;
    public int numGoldReward;
}
