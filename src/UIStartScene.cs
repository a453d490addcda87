/*
 * Start screen controls: the script applies the saved sound setting and quits on a second Escape
 * press. It routes buttons to gameplay, ads, purchases and an external store page. Play goes
 * through the Loading scene, which reads the level stored here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Com.LuisPedroFonseca.ProCamera2D;

public class UIStartScene : MonoBehaviour
{
    const string SLmap = "SelectMap";
   DailyRewardsInterface daily;
    int count;
    void Start()
    {
        CheckSound();
        SoundManager.UnPause();
    }

    private void OnDestroy()
    {
       
    }
    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
      {
       // count is never reset, so any two Escape releases during this scene quit the app.
       count++;
       if(count>1){
          Application.Quit ();
       }
      }
    }

    public void CheckSound()
    {
        // The stored flag sets both music and effects to full volume or to zero.
        if (SinglentonMonoBehaviour<StorageLocal>.instance._sound)
        {
            SoundManager.SetVolume(1);
            SoundManager.SetVolumeSFX(1);
        }
        else
        {
            SoundManager.SetVolume(0);
            SoundManager.SetVolumeSFX(0);
        }
    }

    public void setgold(){
        Economy.instance.money=5000000;
    }
    void LoadScreen(){
        // Resizes only when a camera instance exists, and takes the target size from storage.
        if(ProCamera2D.Instance!=null){
      ProCamera2D.Instance.UpdateScreenSize(SinglentonMonoBehaviour<StorageLocal>.instance.SizeCamera,0,EaseType.Linear);
     }
    }

    public void LoadPlayGame()
    {

        SoundManager.PlaySFX("click");
        SinglentonMonoBehaviour<SlowmotionManager>.instance.StopSlowmotion();
        // UILoading reads this value in the Loading scene and loads the selection scene
        // asynchronously.
        SinglentonMonoBehaviour<StorageLocal>.instance.setCurrentLevel(SLmap);
        PersistentSingleton<GameManager>.Instance.isInMenu = false;
        PersistentSingleton<GameManager>.Instance._CanInvoke();
        SceneManager.LoadScene("Loading");
    }
    public void BtnWatchVideo_Click()
    {
        SoundManager.PlaySFX("click");
      
        AdsManager.Instance._ShowReward(RewardType.ForCoin);
    }

    public void ShowIntertial(){
        AdsManager.Instance.ShowIntertitial();
    }
    public void ShowReward(){
        AdsManager.Instance.ShowVideoReward();
        PersistentSingleton<FBManager>.Instance.FollowWatchVideo("video.Reward_Home");
    }
    public void moregame(){
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }
    public void purchaseAds()
	{

        Purchaser.Instance.BuyRemoveAds();
        // Switches the shop button to its remove-ads-off look as soon as the purchase is
        // requested.
        UIHUDStartScene.Instance.setButtonShop("remove-ads-off");
    }
}
