/*
 * Fills one shop entry from an IAPScriptObjecAble and handles its click. It sets the sprites at
 * native size and the pack name. It shows either a video icon or a price, the optional skin,
 * vehicle and remove-ads extras, and the gold amounts. A number of stars appear after random
 * delays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class btnIapSales : MonoBehaviour
{
    public Image BGGold;
    public Image RemoveAds;
    public Image ImgVideo;
    public Image ImgGold;
    public Text txtNamePack;
    public Text txtGold;
    public Text txtGoldFs;
    public Text txtPrice;
    public Text txtSkin;
    public Text txtVehicle;
    public Button MyButton;
    public GameObject[] Stars;

    private IAPScriptObjecAble IapSrc;
    // Use this for initialization
    public void setonStart(IAPScriptObjecAble iapsrc)
    {
        IapSrc = iapsrc;
        BGGold.sprite = IapSrc.BGGold;
        BGGold.SetNativeSize();
        ImgGold.sprite = IapSrc.ImgGold;
        ImgGold.SetNativeSize();
        txtNamePack.text = IapSrc.NamePackage;
        if (IapSrc.isFreeVideo)
        {
            ImgVideo.enabled = true;
            txtPrice.enabled = false;
        }
        else
        {
            ImgVideo.enabled = false;
            // Price text is the pack's price followed by "$"; for free-video packs the text is
            // hidden instead.
            txtPrice.text = iapsrc.price + "$";
        }

        if (IapSrc.isHaveSkin)
        {
            txtSkin.enabled = true;
            txtSkin.text = "+" + IapSrc.SkinContent;
        }
        else
        {
            txtSkin.text = string.Empty;
            txtSkin.enabled = false;
        }
        if (IapSrc.isHaveVehicle)
        {
            txtVehicle.enabled = true;
            txtVehicle.text = "+" + IapSrc.VehicleContent;
        }
        else
        {
            txtVehicle.enabled = false;
            txtVehicle.text = string.Empty;
        }
        if (IapSrc.isRemoveAds)
        {
            RemoveAds.gameObject.SetActive(true);
        }
        else
        {
             RemoveAds.gameObject.SetActive(false);
        }
        // Gold amounts get a "+" prefix and are formatted by Economy with "," as the separator.
        txtGold.text ="+"+ Economy.IntToCurrencyString(IapSrc.Gold, ",");
        txtGoldFs.text = "+" + Economy.IntToCurrencyString(IapSrc.GoldFs,",");
        // Each call adds another listener to the button.
        MyButton.onClick.AddListener(IapOnClick);
        // Enables the first numStar entries of Stars, each after its own random delay between 0
        // and 5.5 seconds.
        for (int i = 0; i < IapSrc.numStar; i++)
        {
            StartCoroutine(StartStar(Stars[i], UnityEngine.Random.Range(0f,5.5f)));
        }
       
    }

    private IEnumerator StartStar(GameObject p, float v)
    {
        // Realtime wait, so the delay still elapses when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(v);
        p.SetActive(true);
    }

    private void IapOnClick()
    {
        print("ClickIapp" + IapSrc.NamePackage);
        // Free-video packs only log here; paid packs ask Purchaser to buy by the pack's ID.
        if (IapSrc.isFreeVideo)
        {
            print("show video add gold");
        }
        else
        {
           Purchaser.Instance.BuyCoin(IapSrc.ID);
        }
    }
}
