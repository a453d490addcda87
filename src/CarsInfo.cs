/*
 * Defines a vehicle asset with shop data in CarInfo, type flags, tuning numbers for driving, nitro
 * skill, damage and camera offset, and a start sound name. Equipped and bought state are saved in
 * PlayerPrefs under "Car_Equip" or "Car_isBuyed" followed by id. They persist across sessions, and
 * two assets with one id share them.
 */
using UnityEngine;

[System.Serializable]
public class CarInfo
{
    public Sprite Icon;
    public Sprite Banner;
    public string Description = string.Empty;
    public int Mass;
    public int Supension;
    public int power;
    public int speed;
    public int Prices ;
    public int bonusGoldPecent;
}

[CreateAssetMenu(fileName = "Data", menuName = "Cars/CarsInfo", order = 1)]
public class CarsInfoObjectsAble : ScriptableObject
{
    public string id = string.Empty;

    public Sprite SpriteName;
    public VehicleType VType;

    public bool isFree = false;
    public bool isMotor = false;
    public bool isTank = false;
    [Header("Special Skill")]
    public bool isHaveSpecialSkill = false;

    /// <summary>
    /// Range only limits the Inspector slider; values assigned from code are not clamped.
    /// </summary>
    [Range(1,1000)]
    public float PercentForcePlayerWhenUseNitro;
    [Range(1, 10)]
    public float timeBonusForce;
    public float timeCownDownSpecialSkill = 5f;
    public float ForceSpecialSkillAccelerationRate = 1000f;
    public float MaxFwdSpeed = -5000f;
    public float MaxBwdSpeed = 5000f;
    public float AccelerationRate = 2500;
    public float DecelerationRate = -5000;
    public float Brakespeed = 2500;

    public bool usemotor = true;
    public float MaxMotorForce = 10000;
    public float theAbilityToBreak = 500;
    public float DameOffWall = 300;
    public float DameNormal1 = 100f;
    public float DameNormal2 = 300f;
    [Header("Only for Tank")]
    public int NumberBullet = 2;

    [Header("Offset Camera")]
    public Vector2 OffsetCam = new Vector2(8.5f,5f);

    public CarInfo _CarInfo;
    public float mortoSpeed = 0;
    [Header("Chose template mainGame")]
    public bool isChooseTemplate;
    [Range(500, 10000)]
    public float PlayerForce;
    public string nameAudioStart;
    /// <summary>
    /// A missing key defaults to 1 here, so a car never written reads as equipped until false is
    /// stored for it.
    /// </summary>
    public bool Equiped
    {
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("Car_Equip" + id, 1);
            }
            else
            {
                PlayerPrefs.SetInt("Car_Equip" + id, 0);
            }
        }
        get
        {
            if (PlayerPrefs.GetInt("Car_Equip" + id, 1) == 0) return false;
            return true;
        }
    }
    /// <summary>
    /// A missing key reads false; isFree is a separate field and this property does not consult it.
    /// </summary>
    public bool isBuyed
    {
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("Car_isBuyed" + id, 1);
            }
            else
            {
                PlayerPrefs.SetInt("Car_isBuyed" + id, 0);
            }
        }
        get
        {
            if (PlayerPrefs.GetInt("Car_isBuyed" + id, 0) == 0) return false;
            return true;
        }
    }
}
