/*
 * Wraps PlayerPrefs in named members for settings and progress: per-map cinematic-camera and
 * rating flags, the current level name, day strings, ad removal, sound, best gold, camera size,
 * rating state and four best-ever records. Each member reads or writes PlayerPrefs directly with
 * no cached copy, so a write shows up on the next read anywhere. The four record setters store
 * only a larger value, which the *Reach classes of the achievement asset depend on.
 */
using UnityEngine;
using System;
public class StorageLocal : SinglentonMonoBehaviour<StorageLocal>
{

    /// <summary>
    /// Flags are stored as 1 or 0. This getter, GetRemoveAds and isRated treat any non-zero as
    /// true, while _sound, CanRateFollowMap and CanRated treat only 1 as true.
    /// </summary>
    public void SetCameraCinematicMap(int IDmap, bool isState)
    {
        if (isState)
        {
            PlayerPrefs.SetInt("CameraCenimatic_" + IDmap, 1);
        }
        else
        {
            PlayerPrefs.SetInt("CameraCenimatic_" + IDmap, 0);
        }
    }
    public bool GetCameraCinematicMap(int IDMap)
    {
        if (PlayerPrefs.GetInt("CameraCenimatic_" + IDMap, 0) == 0) return false;
        return true;
    }
    public void setCurrentLevel(string NameLevel)
    {
        PlayerPrefs.SetString("CurrentLevel", NameLevel);
    }
    public string GetCurrentLevel()
    {
        // Falls back to "LV0" when no level was stored, so ScoreManager's score uses "_ScoreLV0"
        // until setCurrentLevel runs.
        return PlayerPrefs.GetString("CurrentLevel", "LV0");
    }


    public string LastDay
    {
        get
        {
            // The fallback is DateTime.MinValue as a short date in the device culture, so the text
            // format follows the culture setting.
            return PlayerPrefs.GetString("LastDay", DateTime.MinValue.ToShortDateString());
        }

        set
        {
            PlayerPrefs.SetString("LastDay", value);
        }
    }
    public string CurrentDay
    {
        get
        {
            // A missing key returns today's date as text without storing it, so the default
            // changes from day to day until a value is set.
            return PlayerPrefs.GetString("CurrentDay", DateTime.Now.ToShortDateString());
        }

        set
        {
            PlayerPrefs.SetString("CurrentDay", value);
        }
    }
    public bool GetRemoveAds()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0) return false;
        else return true;
    }
    public void SetRemoveAds(bool RemovedAds)
    {
        if (RemovedAds)
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
        else
        {
            PlayerPrefs.SetInt("RemoveAds", 0);
        }
    }

    public bool _sound
    {
        get
        {
            // A missing key reads as true, so sound is on by default.
            return PlayerPrefs.GetInt("sound-", 1) == 1 ? true : false;
        }

        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("sound-", 1);
            }
            else
            {
                PlayerPrefs.SetInt("sound-", 0);
            }
        }
    }
    public int BestGold
    {
        get
        {
            return PlayerPrefs.GetInt("BestGold", 0);
        }

        set
        {

            // Stores whatever is given; unlike the record setters below, it does not keep a
            // maximum.
            PlayerPrefs.SetInt("BestGold", value);
        }
    }

    public void setAirTimeReach(float Airtime)
    {
        float Cur = getAirTimeReach();
        // Keeps a best-ever value: with 4.2 saved, 3.0 leaves 4.2 and 5.0 is stored. An equal
        // value is not rewritten.
        if (Airtime > Cur)
        {
            PlayerPrefs.SetFloat("AirTimeReach", Airtime);
        }
        else
        {
        }
    }
    public float getAirTimeReach()
    {
        return PlayerPrefs.GetFloat("AirTimeReach", 0f);
    }

    public void setHeightreach(float heigh)
    {
        // Same maximum-only rule as setAirTimeReach.
        float Cur = getHeighreach();
        if (heigh > Cur)
        {
            PlayerPrefs.SetFloat("HeightReach", heigh);
        }
        else
        {
        }
    }
    public float getHeighreach()
    {
        return PlayerPrefs.GetFloat("HeightReach", 0f);
    }

    public void setDistanceReach(float Distance)
    {
        // Same maximum-only rule as setAirTimeReach.
        float Cur = getDistanceReach();
        if (Distance > Cur)
        {
            PlayerPrefs.SetFloat("DistanceReach", Distance);
        }
        else
        {
        }
    }

    public float getDistanceReach()
    {
        return PlayerPrefs.GetFloat("DistanceReach", 0f);
    }

    public void setFracturesReach(float Fractures)
    {
        // Same maximum-only rule as setAirTimeReach.
        float Cur = getFracturesReach();
        if (Fractures > Cur)
        {
            PlayerPrefs.SetFloat("FracturesReach", Fractures);
        }
        else
        {
        }
    }
    public float getFracturesReach()
    {
        return PlayerPrefs.GetFloat("FracturesReach", 0f);
    }
    public float SizeCamera
    {
        get
        {
            // Defaults to 15 when never set.
            return PlayerPrefs.GetFloat("SizeCamera", 15);
        }

        set
        {
            PlayerPrefs.SetFloat("SizeCamera", value);
        }
    }

    public bool isRated
    {
        get
        {
            return PlayerPrefs.GetInt("RatedUs", 0) == 0 ? false : true;
        }

        set
        {

            if (value)
            {
                PlayerPrefs.SetInt("RatedUs", 1);
            }
            else
            {
                PlayerPrefs.SetInt("RatedUs", 0);
            }

        }
    }
    public int NumShowRateUs
    {
        get
        {
            return PlayerPrefs.GetInt("NumShowRateUs", 0);
        }

        set
        {

            PlayerPrefs.SetInt("NumShowRateUs", value);
        }
    }
    public void setCanRateFollowMap(int map, bool state)
    {
        PlayerPrefs.SetInt("RateMap_" + map, state ? 1 : 0);
    }
    public bool CanRateFollowMap(int map)
    {
        // A missing key defaults to 1, so each map allows rating until false is stored for it.
        return PlayerPrefs.GetInt("RateMap_" + map, 1) == 1 ? true : false;
    }
    public bool CanRated
    {
        get
        {
            // Defaults to true when never set.
            return PlayerPrefs.GetInt("CanRatedUs", 1) == 1 ? true : false;
        }

        set
        {

            if (value)
            {
                PlayerPrefs.SetInt("CanRatedUs", 1);
            }
            else
            {
                PlayerPrefs.SetInt("CanRatedUs", 0);
            }

        }
    }
}
