/*
 * Switches the shop between a vehicle panel and an avatar panel. Each tab click sets its own
 * button sprite to on and the other to off, and tints the background. It then hides both panels
 * through OffAllPn and shows its own, so one panel is visible afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopPn : MonoBehaviour
{
    public static UIShopPn Instance;

    public GameObject BtnVehicle;
    public GameObject BtnAvatar;

    public GameObject BGCarsPn;
    public GameObject BGAvatarPn;

    public Sprite ImgVehicleOn;
    public Sprite ImgVehicleOff;
    public Sprite ImgOutfitOn;
    public Sprite ImgOutfitOff;
    public Image TopName;
    public Image BGImage;
    public Color VehicleColor;
    public Color AvatarColor;
    // Start is called before the first frame update
    void Start()
    {
        // Instance is assigned in Start, not Awake, so other scripts find it only after this Start
        // has run.
        Instance = this;
        OffAllPn();
        // Start shows the vehicle tab but leaves the outfit sprite and the background color at
        // their scene values.
        setVehicleImg(true);
        BGCarsPn.SetActive(true);
    }



    public void OffAllPn()
    {
        BGCarsPn.SetActive(false);
        BGAvatarPn.SetActive(false);
    }


    public void BtnVehicle_Click()
    {

        BGImage.color = VehicleColor;
        setVehicleImg(true);
        setOutfit(false);
        OffAllPn();
        BGCarsPn.SetActive(true);
    }

    public void setVehicleImg(bool isOn)
    {
        if (isOn) {
            BtnVehicle.GetComponent<Image>().sprite = ImgVehicleOn;
        } else
        {
            BtnVehicle.GetComponent<Image>().sprite = ImgVehicleOff;
        }
       
    }
    public void setOutfit(bool isOn)
    {
        if (isOn)
        {    BtnAvatar.GetComponent<Image>().sprite = ImgOutfitOn;

        }
        else
        {
            BtnAvatar.GetComponent<Image>().sprite = ImgOutfitOff;

        }
        
    
    }
    public void BtnAvatark_Click()
    {
        setVehicleImg(false);
        setOutfit(true);
        BGImage.color = AvatarColor;

        OffAllPn();
        BGAvatarPn.SetActive(true);
    }
}
