/*
 * Defines an achievement asset with display text, achievement and mission kind, several reward
 * bundles (gold alone or with a skin, a vehicle, both, or maps) and four progress targets. Each
 * *Reach class pairs a serialized target with a property that reads and writes one shared best
 * value through StorageLocal.instance, so all achievements using, say, HeightReach see the same
 * stored height. Whether the gift was given and whether the mission ended are kept in PlayerPrefs
 * under keys ending in the asset's id, so both survive restarts.
 */
using UnityEngine;
[System.Serializable]
public class Gold
{
    public int _Gold;
}
[System.Serializable]
public class gold_skin
{
    public int _Gold;
    public StickmanSkinsEnums SkinBonus;
    public Sprite _IconSkin;
}
[System.Serializable]
public class gold_vehicle
{
    public int _Gold;
    public VehicleType VehicleBonus;
    public Sprite _IconVehicle;
}
[System.Serializable]
public class gold_skin_vehicle
{
    public int _Gold;
    public VehicleType VehicleBonus;
    public StickmanSkinsEnums Skinbonus;
    public Sprite _IconSkin;
    public Sprite _IconVehicle;
}
[System.Serializable]
public class gold_map
{
    public int _Gold;
    public MapsInfoScriptObjectAble[] MapsBonus;
}
[System.Serializable]
public class AirTimeReach
{
    public float MaxAirTimeReach;
    /// <summary>
    /// The setter calls setAirTimeReach, which keeps only a larger value: with 3.5 saved, assigning
    /// 2 leaves 3.5 and assigning 6 stores 6.
    /// </summary>
    public float CurentAirtime
    {
        get
        {
            return StorageLocal.instance.getAirTimeReach();
        }
        set
        {
            StorageLocal.instance.setAirTimeReach(value);
        }
    }
}
[System.Serializable]
public class HeightReach
{
    public float MaxHeightReach;
    /// <summary>
    /// Same keep-the-maximum rule as CurentAirtime, on the single HeightReach key.
    /// </summary>
    public float CurentHeightReach
    {
        get
        {
            return StorageLocal.instance.getHeighreach();
        }
        set
        {
            StorageLocal.instance.setHeightreach(value);
        }
    }
}
[System.Serializable]
public class DistanceReach
{
    public float MaxDistance;
    /// <summary>
    /// Max-only setter as above; every DistanceReach reads the same stored distance.
    /// </summary>
    public float CurrentDistanceReach
    {
        get
        {
            return StorageLocal.instance.getDistanceReach();
        }
        set
        {
            StorageLocal.instance.setDistanceReach(value);
        }
    }
}
[System.Serializable]
public class FracturesReach
{
    public float MaxFractures;
    /// <summary>
    /// Max-only setter as above, on the FracturesReach key.
    /// </summary>
    public float CurrentFracturesReach
    {
        get
        {
            return StorageLocal.instance.getFracturesReach();
        }
        set
        {
            StorageLocal.instance.setFracturesReach(value);
        }
    }
}
[CreateAssetMenu(fileName = "Data", menuName = "Achievement", order = 1)]
public class AchievementScriptObjectable : ScriptableObject
{
    /// <summary>
    /// Suffix of both PlayerPrefs keys below; two assets with the same id share both flags.
    /// </summary>
    public string id = string.Empty;
    public string TopAchievement = string.Empty;
    public string BotAchievement = string.Empty;
    public TypeAchievement _TypeAchievement;
    public TypeMission _TypeMission;
    public Gold _GoldBonus;
    public gold_skin _Gold_skin;
    public gold_vehicle _Gold_Vehicle;
    public gold_skin_vehicle _Gold_skin_vehicle;
    public gold_map _Gold_map;
    public AirTimeReach _AirTimeReach;
    public HeightReach _HeightReach;
    public DistanceReach _DistanceReach;
    public FracturesReach _FraceturesReach;


    /// <summary>
    /// Saved as 1 or 0; a missing key reads false and any non-zero value reads true.
    /// </summary>
    public bool IsGivedGift
    {
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("Achievement_IsGivedGift" + id, 1);
            }
            else
            {
                PlayerPrefs.SetInt("Achievement_IsGivedGift" + id, 0);
            }
        }
        get
        {
            if (PlayerPrefs.GetInt("Achievement_IsGivedGift" + id, 0) == 0) return false;
            return true;
        }
    }
    public bool IsEndMission
    {
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("Achievement_isEndMission" + id, 1);
            }
            else
            {
                PlayerPrefs.SetInt("Achievement_isEndMission" + id, 0);
            }
        }
        get
        {
            if (PlayerPrefs.GetInt("Achievement_isEndMission" + id, 0) == 0) return false;
            return true;
        }
    }
}
