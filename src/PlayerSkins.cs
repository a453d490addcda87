/*
 * Defines a skin asset with names, key, price, sprites, special-skill and template flags, and
 * per-component sprites as SkinsCpn entries. Bought and equipped state are saved in PlayerPrefs
 * under object_key followed by "IsBuyed" or "Equiped". Both flags read false when their key is
 * missing.
 */
using UnityEngine;
[System.Serializable]
[CreateAssetMenu(fileName = "Data", menuName = "Player/Skins", order = 1)]
public class SkinsCpn
{
    public PlayerComponentID Component;
    public Sprite SpriteCpn;
}

public class PlayerSkinsObjectsAble : ScriptableObject
{
    public string object_name = string.Empty;
    /// <summary>
    /// Prefix of both saved keys; two skins with the same key share both flags.
    /// </summary>
    public string object_key = string.Empty;
    public string object_description = string.Empty;
    public StickmanSkinsEnums Link;
    public int price = 1;
    public bool isFree;
    public bool isHaveSpeciAllSkill;
    public Sprite icon;
    public Sprite Banner;
    public Sprite SpriteName;
    public Sprite ImgSpecialSkill;
    public bool isTempPlate;
    public SkinsCpn[] Cpn;
    public int bonusGoldPercent;

    public bool Isbuyed
    {
        get
        {
            if (PlayerPrefs.GetInt(object_key + "IsBuyed", 0) == 0) return false;
            return true;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(object_key + "IsBuyed", 1);
            }
            else
            {
                PlayerPrefs.SetInt(object_key + "IsBuyed", 0);
            }
        }
    }
    public bool Equiped
    {
        // Unlike the car asset's Equiped, a missing key here reads as not equipped.
        get
        {
            if (PlayerPrefs.GetInt(object_key + "Equiped", 0) == 0) return false;
            return true;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(object_key + "Equiped", 1);
            }
            else
            {
                PlayerPrefs.SetInt(object_key + "Equiped", 0);
            }
        }
    }

}
