/*
 * Holds the current and temporarily selected maps, plus a free-trial flag saved in PlayerPrefs.
 */
using UnityEngine;

public class LogicManager : SinglentonMonoBehaviour<LogicManager>
{
    /// <summary>
    /// Stored as 1 or 0 under ISFREETRIAL. Any nonzero stored value reads as true, and a missing
    /// key reads as false.
    /// </summary>
    public bool isFreeTrial{
        get
        {
            if (PlayerPrefs.GetInt("ISFREETRIAL", 0) == 0)
            {
                return false;
            }         
            return true;
        }set
        {
            if(value == true)
            {
                PlayerPrefs.SetInt("ISFREETRIAL", 1);
            }else{
                 PlayerPrefs.SetInt("ISFREETRIAL", 0);
            }
        }
    }
    public MapsInfoScriptObjectAble CurrrentMap;
    public MapsInfoScriptObjectAble CurrentSelectMapTemp;
}
