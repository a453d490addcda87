/*
 * Controls the start-scene menus: the shop with its vehicle, outfit and in-app tabs, plus the
 * achievement, not-enough-money, daily, flash-sale and remove-ads panels. Buttons call
 * setButtonShop with a name, which plays a click and shows or hides panels through FadeAlpha. Tab
 * changes first call offAllPn, so only one tab panel is active and only its button shows the on
 * sprite. Start opens the vehicle tab and hides the ads button once ads have been removed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class UIHUDStartScene : MonoBehaviour
{
	protected static UIHUDStartScene _instance;



	public GameObject ShopPn;
	public GameObject VehiclePn;
	public GameObject Outfitpn;
	public GameObject IAPpn;

    public GameObject btnVehicle;
    public GameObject btnOutfit;
    public GameObject btnIAP;

    public GameObject Achievement;

    public GameObject EnoughPn;
    public GameObject Daily;
    public GameObject flashsale;
	public GameObject PnremoveAds;
	public GameObject pnNote;

    public GameObject BtnAds;

    public Sprite vehicleon;
    public Sprite vehicleoff;

    public Sprite outfiton;
    public Sprite outfitoff;

    public Sprite iapon;
    public Sprite iapoff;


    static Dictionary<string, int> adq;

	void Start ()
	{

		SoundManager.UnPause();
		Outfitpn.SetActive (false);
		IAPpn.SetActive (false);
		VehiclePn.SetActive (true);
        setvehicle(true);

		// The ads button shows only while StorageLocal reports that ads are not removed.
		if(SinglentonMonoBehaviour<StorageLocal>.instance.GetRemoveAds()){
            BtnAds.SetActive(false);
		}else{
            BtnAds.SetActive(true);
		}
	}

	void setvehicle(bool isState)
	{
        if (isState)
        {
            btnVehicle.GetComponent<Image>().sprite = vehicleon;
        }
        else
        {
            btnVehicle.GetComponent<Image>().sprite = vehicleoff;
        }
	}
	void setoutfit(bool isState)
	{
        if (isState)
        {
            btnOutfit.GetComponent<Image>().sprite = outfiton;
        }
        else
        {
            btnOutfit.GetComponent<Image>().sprite = outfitoff;
        }
	}
	void setIAP(bool isState)
	{
        if (isState)
        {
            btnIAP.GetComponent<Image>().sprite = iapon;
        }
        else
        {
            btnIAP.GetComponent<Image>().sprite = iapoff;
        }
	}
	/// <summary>
	/// Deactivates all three tab panels and sets every tab button to its off sprite; callers then
	/// turn one tab back on.
	/// </summary>
	void offAllPn ()
	{
		VehiclePn.SetActive (false);
		Outfitpn.SetActive (false);
		IAPpn.SetActive (false);
		setvehicle (false);
		setoutfit (false);
		setIAP(false);
	}
    /// <summary>
    /// SetEnoughPn, setDaily and setflashsale each wrap FadeAlpha for one panel.
    /// </summary>
    public void SetEnoughPn(bool isEnable)
    {
        FadeAlpha(isEnable,EnoughPn);
    }
    public void setDaily(bool isenable)
    {
        FadeAlpha(isenable,Daily);
    }


    public void setflashsale(bool isenable)
    {
        FadeAlpha(isenable,flashsale);
    }
    /// <summary>
    /// The instance is found in the scene on first access and then cached. It stays null if none
    /// exists, and later calls search again.
    /// </summary>
    public static UIHUDStartScene Instance
	{
		get
		{    if (_instance == null)
			{
				_instance = FindObjectOfType<UIHUDStartScene>();
			}
			return _instance;
		}
	}

    /// <summary>
    /// Fading in goes from alpha 0 to 1 and activates the root; fading out goes from 1 to 0 with
    /// activateRoot false. With no target it fades this object.
    /// </summary>
    public void FadeAlpha(bool inOrOut, GameObject target = null)
    {
        SinglentonMonoBehaviour<UIFader>.instance.Fade(new FadeSettings()
        {
            fadeGroupRoot = target != null ? target : gameObject,
            startAlpha = inOrOut ? 0f : 1f,
            endAlpha = inOrOut ? 1f : 0f,
            fadeTime = inOrOut ? UIFader.standartFadeInTime : UIFader.standartFadeOutTime,
            fadeExceptions = null,
            activateRoot = inOrOut
        });
    }

	

	public void setButtonShop (string name)
    {
        SoundManager.PlaySFX("click");

        // Names not listed here only play the click.
        switch (name)
        {
            #region vehicle

            case "vehicle":
                offAllPn();
                setvehicle(true);
                FadeAlpha(true,VehiclePn);
                break;
            case "outfit":
                offAllPn();
                setoutfit(true);
                FadeAlpha(true, Outfitpn);
                break;
            case "in-app":
                offAllPn();
                setIAP(true);
                FadeAlpha(true, IAPpn);
                break;
            case "back":
	            offAllPn();
                FadeAlpha(false, ShopPn);
                break;

            #endregion
            #region opens shop
            case "Shop":
                offAllPn();
                FadeAlpha(true, ShopPn);

                    offAllPn();
                    FadeAlpha(true, VehiclePn);


                break;
                #endregion

                #region open achievement

                case "Achievement":
                offAllPn();

                    FadeAlpha(true,Achievement);

                break;
            case "back_achievement":
                offAllPn();
                FadeAlpha(false, Achievement);
                break;
                #endregion
                #region more_money
                // Swaps the not-enough-money panel straight for the in-app panel, without opening
                // ShopPn.
                case "iap-in-enoughpn":
                offAllPn();
                FadeAlpha(false, EnoughPn);
                FadeAlpha(true, IAPpn);
                break;
            // Only closes the panel; unlike "iap-in-enoughpn", it leaves the tabs as they are.
            case "back-iap-Enough":
                FadeAlpha(false, EnoughPn);
                break;
            #endregion

            // This name only closes the flash sale; setflashsale opens or closes it from code.
            case "flash-sale":
                FadeAlpha(false, flashsale);
                break;

			case "remove-ads":
				FadeAlpha(true, PnremoveAds);
				break;
            case "remove-ads-off":
                FadeAlpha(false, PnremoveAds);
                break;

        }

     
    }
}
