/*
 * Holds UI button handlers that play a click sound and forward to the persistent GameManager to
 * restart, pause, load the next scene, toggle the shop panel, buy a trial map or skip the preview.
 * X2Gold instead asks AdsManager for a double-coin reward on the race's final earnings, flags
 * TimeControlAds, logs the video view and hides its own button. SelectMap loads the SelectMap
 * scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class btnHome : MonoBehaviour {
	public virtual void reset()
	{
		SoundManager.PlaySFX("click");
		PersistentSingleton<GameManager>.Instance.LoadCurrentScene ();

	}
	public virtual void pause(bool unpause){
		SoundManager.PlaySFX("click");
		PersistentSingleton<GameManager>.Instance.Pause (unpause);
	
	}
	public virtual void Next()
	{

		SoundManager.PlaySFX("click");
		PersistentSingleton<GameManager>.Instance.LoadNextScene ();
	}
    public virtual void SetOffShopPn(bool v)
	{

		SoundManager.PlaySFX("click");
		// The home-splash button is shown exactly when the shop panel is hidden.
		PersistentSingleton<GameManager>.Instance.setBtnHomeSplash (!v);
        PersistentSingleton<GameManager>.Instance.SetActiveShopPn(v);
	}

    public virtual void X2Gold()
    {
        print("x2 gold");
        AdsManager.Instance.ShowReward(RewardType.Forx2Coin, RaceStatsManager.instance.currentRaceStats.totalMoneyEarnfinal);

        TimeControlAds.instance.BlockedByFull = true;

        PersistentSingleton<FBManager>.Instance.FollowWatchVideo("Video.Reward_GamePlay");

        this.gameObject.SetActive(false);
    }

	public virtual void SelectMap()
	{
		StartCoroutine (IELoadNextScene ("SelectMap"));
	}
	private IEnumerator IELoadNextScene (string NameLV)
	{
		yield return SceneManager.LoadSceneAsync (NameLV);
		Debug.Log ("Loading complete");
	}

	public virtual void BuyTrialMap()
	{

		SoundManager.PlaySFX("click");
        PersistentSingleton<GameManager>.Instance.BuyTrialMap ();
    }
	public virtual void Skip()
	{

		SoundManager.PlaySFX("click");
        PersistentSingleton<GameManager>.Instance.SkipPreview ();
    }
}
