/*
 * Data asset for one map, holding ids, name, images, price and its mission set, with a free-trial
 * count and a bought flag saved in PlayerPrefs. The two saved values use different keys. The trial
 * count uses IDMAP alone, while the bought flag joins MapName and IDMAP, so changing MapName makes
 * the flag read false again.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "Maps", order = 1)]
public class MapsInfoScriptObjectAble : ScriptableObject
{
    public string IDMAP = string.Empty;
    public int ID;
    public string MapName = string.Empty;
    public Sprite MapImage;
    public Sprite LockImage;
    public bool IsFree;
    public int Prices = 10000;

    public MissionOnMapScriptObjectAble MapMission;
    public int NumFreeTrial
    {
        set
        {
            PlayerPrefs.SetInt("NumFreeTrial_" + IDMAP, value);
        }
        get
        {
            return PlayerPrefs.GetInt("NumFreeTrial_" + IDMAP, 0);
        }
    }
    public bool IsBuyed
    {
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("Maps_" + MapName + "_" + IDMAP, 1);
            }
            else
            {
                PlayerPrefs.SetInt("Maps_" + MapName + "_" + IDMAP, 0);
            }
        }
        get
        {
            if (PlayerPrefs.GetInt("Maps_" + MapName + "_" + IDMAP, 0) == 0) return false;
            return true;
        }
    }
}
