/*
 * Confirmation panel for buying a map. A caller first passes the map in through GetMapInfo, and
 * the OK button then pays the map's price out of Economy and marks the map bought. It then posts
 * the gold-changed and unlock events, closes the panel and logs the unlock. Instance finds the
 * panel in the scene on first access and caches it.
 */
using PandaGame;
using UnityEngine;

public class UIBGBuyMap : MonoBehaviour
{
    protected static UIBGBuyMap _instance;
    public static UIBGBuyMap Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(UIBGBuyMap)) as UIBGBuyMap;
            }
            return _instance;
        }
    }
    MapsInfoScriptObjectAble MapInfo;
    public void GetMapInfo(MapsInfoScriptObjectAble m)
    {
        MapInfo = m;
    }
    public void BtnOk_Click()
    {
        SoundManager.PlaySFX("purchase");
        // With no map set, OK only plays the sound; with money 300 and price 500 nothing changes
        // and the panel stays open.
        if (MapInfo != null)
        {
            if (Economy.instance.money >= (MapInfo.Prices))
            {
                Economy.instance.money -= MapInfo.Prices;
                MapInfo.IsBuyed = true;
                this.PostEvent(EventID.OnChangeGold);
                this.PostEvent(EventID.OnBtnUnlockClick, MapInfo);
                UIBGSelect.Instance.SetBgBuyMap(false);
                PersistentSingleton<FBManager>.Instance.LogLevelUnLockEvent(MapInfo.IDMAP);
            }
        }
    }
    public void BtnX_Click()
    {
        UIBGSelect.Instance.SetBgBuyMap(false);
    }
}
