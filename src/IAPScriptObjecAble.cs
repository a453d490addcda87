/*
 * Data asset describing one in-app purchase package, with flags for what it contains (skin,
 * vehicle, ad removal, free video, flash sale), sprites and text for display, and gold amounts and
 * price. It holds no saved state of its own.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "IAP/IAPInfo", order = 3)]
public class IAPScriptObjecAble : ScriptableObject
{
    public string ID;
    public string NamePackage = string.Empty;
    [Range(1,5)]
    public int numStar = 1;
    public bool isFreeVideo;
    public bool isHaveSkin;
    public bool isHaveVehicle;
    public bool isRemoveAds;
    public bool isFlashSale;
    public Sprite BGGold;
    public Sprite ImgGold;
    public Sprite SkinIAP;
    public string SkinContent;
    public Sprite VehicleIAP;
    public string VehicleContent;
    public int SalePercent;
    public StickmanSkinsEnums Stickman;
    public VehicleType Vehi;
    public int Gold;
    public int GoldFs;
    public float price;
}
