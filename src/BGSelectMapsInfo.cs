/*
 * Displays one map's three missions with their rewards, its level number, price and name in a
 * selection panel, and shows or hides the unlock, free-trial and play buttons from the map's free
 * and bought flags. Start registers two dispatcher listeners, which OnDestroy removes. A map-info
 * event swaps in the posted map and refreshes texts and buttons. An unlock click refreshes only
 * the buttons. A coroutine rechecks the free-trial button every real-time second.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BGSelectMapsInfo : MonoBehaviour
{

    [SerializeField]
    MapsInfoScriptObjectAble MyMapInfo;

    [SerializeField]
    Text txtContentMission1, txtContentMission2, txtContentMission3, txtReward1, txtReward2, txtReward3, txtGold, txtLevelVal, txtNameGoal;
    [SerializeField]
    GameObject BtnFreeTrial, BtnUnLock, BtnPlayGame;
    // Use this for initialization

    void Start()
    {
        EventDispatcherExtension.RegisterListener(this, EventID.OnBtnSelectMapInfo, OnGetInfoMapEvent);
        EventDispatcherExtension.RegisterListener(this, EventID.OnBtnUnlockClick, OnLoadStartEvent);
        setStateButtons();
        _Ini();
  
        setStateButtons();
        StartCoroutine(checkFreeTrial());
    }


  
    /// <summary>
    /// After each wait this starts a fresh copy of itself, so it loops for as long as the object
    /// lives. WaitForSecondsRealtime keeps it running even when Time.timeScale is 0.
    /// </summary>
    IEnumerator checkFreeTrial()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        // Free or bought maps are skipped here, so their buttons stay as setStateButtons left
        // them.
        if(MyMapInfo != null && !MyMapInfo.IsBuyed && !MyMapInfo.IsFree)
        {
            if (AdsManager.Instance.IsRewardLoaded())
            {
                BtnFreeTrial.SetActive(true);
            }
            else
            {
                BtnFreeTrial.SetActive(false);
            }
        }
        StartCoroutine(checkFreeTrial());
    }

    void OnLoadStartEvent(object obj)
    {
        setStateButtons();
    }
    private void OnDestroy()
    {
        EventDispatcherExtension.RemoveEvent(this, EventID.OnBtnSelectMapInfo, OnGetInfoMapEvent);
        EventDispatcherExtension.RemoveEvent(this, EventID.OnBtnUnlockClick, OnLoadStartEvent);

    }

    void OnGetInfoMapEvent(object obj)
    {
        if (obj != null)
        {
            MyMapInfo = ((MapsInfoScriptObjectAble)obj);
            _Ini();
            setStateButtons();
        }
        else
        {
            print("not load info map");
        }
    }


    public void _Ini()
    {
        txtContentMission1.text = MyMapInfo.MapMission.MissionMap.Mission1;
        txtContentMission2.text = MyMapInfo.MapMission.MissionMap.Mission2;
        txtContentMission3.text = MyMapInfo.MapMission.MissionMap.Mission3;

        txtReward1.text = "+" + MyMapInfo.MapMission.MissionMap.MissionVal1.ToString();
        txtReward2.text = "+" + MyMapInfo.MapMission.MissionMap.MissionVal2.ToString();
        txtReward3.text = "+" + MyMapInfo.MapMission.MissionMap.MissionVal3.ToString();

        // ID is zero-based for display, so ID 0 shows as level "1".
        txtLevelVal.text = (MyMapInfo.ID+1).ToString();
       
        txtGold.text = Economy.IntToCurrencyString(MyMapInfo.Prices, ",");
        txtNameGoal.text = MyMapInfo.MapName;
    }
    public void setStateButtons()
    {
        // With no map assigned, all three buttons keep their current state.
        if(MyMapInfo != null)
        {
            if (MyMapInfo.IsFree)
            {
                //unlock no gold
                BtnUnLock.SetActive(false);
                BtnFreeTrial.SetActive(false);
                BtnPlayGame.SetActive(true);
            }
            else if (MyMapInfo.IsBuyed)
            {
                BtnUnLock.SetActive(false);
                BtnFreeTrial.SetActive(false);
                BtnPlayGame.SetActive(true); ;
            }
            else
            {

                // For a locked map the free-trial button is shown here, but the coroutine hides it
                // within a second if no rewarded ad is loaded.
                BtnUnLock.SetActive(true);
                BtnFreeTrial.SetActive(true);
                BtnPlayGame.SetActive(false);

            }
        }
        else
        {
        }
     
    }



}

/// <summary>
/// Three mission texts, each paired with an integer reward value.
/// </summary>
[System.Serializable]
public class MapsMission
{
    public string Mission1 = string.Empty;
    public int MissionVal1;
    public string Mission2 = string.Empty;
    public int MissionVal2;
    public string Mission3 = string.Empty;
    public int MissionVal3;

}
