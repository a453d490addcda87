/*
 * The watch-video button logs a tracking tag chosen by whether the active scene is the map
 * selection scene. It then requests a rewarded ad that pays coins.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIBtnWatchvideo : MonoBehaviour
{
    string namelevel = "SelectMap";
    public void BtnWatchVideo_Click()
    {
        if (namelevel == SceneManager.GetActiveScene().name)
        {
            PersistentSingleton<FBManager>.Instance.FollowWatchVideo("Video.Reward_Level");
        }
        else
        {
            PersistentSingleton<FBManager>.Instance.FollowWatchVideo("Video.Reward_GamePlay");
        }
        AdsManager.Instance._ShowReward(RewardType.ForCoin);
    }
}
