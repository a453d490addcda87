/*
 * Reward popup that offers a base gold amount, or double that through a rewarded ad. setonStart
 * must run first to store both amounts. Closing adds the base amount, while the x2 button passes
 * the doubled amount to the ad request and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIx2popup : MonoBehaviour
{
    public Text txtGold;
    public Text txt2Gold;
    private int gold;
    private int totalGold;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public virtual void setonStart(int Gold, int x2Gold)
	{
		txtGold.text = Economy.IntToCurrencyString(Gold, ",");
		txt2Gold.text = Economy.IntToCurrencyString(x2Gold, ",");
		gold=Gold;
		totalGold=x2Gold;
		
		
	}


    public void back_click()
    {
		Economy.instance.money += gold;
		GUIManager.Instance.setx2popup(false);
    }

    public void x2_click()
    {
        AdsManager.Instance.ShowReward(RewardType.Forx2Coin,totalGold);
        TimeControlAds.instance.BlockedByFull = true;
        PersistentSingleton<FBManager>.Instance.FollowWatchVideo("Video.Reward_GamePlay");
		GUIManager.Instance.setx2popup(false);
    }
}
