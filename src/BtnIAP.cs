/*
 * Fills one shop button from an IAP data asset and sends its click either to a coin purchase or to
 * a rewarded ad. SetonStart must run before any click, because IapOnClick reads the asset that
 * SetonStart stores. The gold amount is formatted by the static IntToCurrencyString, and star
 * images are switched on by separate timed coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BtnIAP : MonoBehaviour
{
    public Image BGGold;
    public Image RemoveAds;
    public Image ImgVideo;
    public Image ImgGold;
    public Text txtGold;
    public Text txtSkin;
    public Text txtVehicle;
    public Text txtPrice;
    public Text txtNamePack;
    public Button MyButton;
    public GameObject[] Star;
    IAPScriptObjecAble IapScriptObjable;

    /// <summary>
    /// Each call adds one more click listener to MyButton.
    /// </summary>
    public void SetonStart(IAPScriptObjecAble IapScript)
    {
        IapScriptObjable = IapScript;
        txtSkin.text = String.Empty;
        txtVehicle.text = String.Empty;
        txtGold.text = String.Empty;
        BGGold.sprite = IapScriptObjable.BGGold;
        BGGold.SetNativeSize();
        ImgGold.sprite = IapScriptObjable.ImgGold;
        txtNamePack.text = IapScriptObjable.NamePackage;
        // Free-video packs show the video icon in place of the price label.
        if(IapScriptObjable.isFreeVideo){
            ImgVideo.enabled = true;
            txtPrice.enabled = false;
        }else
        {
            ImgVideo.enabled = false;
            txtPrice.enabled = true;
            txtPrice.text = IapScriptObjable.price +"$";
        }
        if (IapScriptObjable.isHaveSkin)
        {
            txtSkin.enabled = true;
            txtSkin.text = "+"+IapScriptObjable.SkinContent;
        }
        else{
            txtSkin.text = String.Empty;
            txtSkin.enabled = false;
        }
        if(IapScriptObjable.isHaveVehicle)
        {
            txtVehicle.enabled = true;
            txtVehicle.text = "+"+IapScriptObjable.VehicleContent;
        }
        else
        {
            txtVehicle.enabled = false;
        }
        if(IapScriptObjable.isRemoveAds){
            RemoveAds.gameObject.SetActive(true);
        }
        else{
            RemoveAds.gameObject.SetActive(false);
        }
        // The gold amount is grouped with commas, so 12500 is shown as "+12,500".
        txtGold.text = "+" + IntToCurrencyString(IapScriptObjable.Gold, ",");
        MyButton.onClick.AddListener(IapOnClick);
        // Star must hold at least numStar entries. Each star appears after its own random delay of
        // 0 to 5.5 seconds. The wait uses real time, so stars still appear while timeScale is
        // zero.
        for (int i = 0; i < IapScriptObjable.numStar; i++)
        {
            StartCoroutine(StartStar(Star[i],UnityEngine.Random.Range(0f, 5.5f)));
        }
    }
    public IEnumerator StartStar(GameObject Go, float time){
        yield return new WaitForSecondsRealtime(time);
        Go.SetActive(true);
    }
    void IapOnClick()
    {
        print("ClickIapp" + IapScriptObjable.NamePackage);
        // Only paid packs pass their ID on. Free packs request a coin reward from the ad manager
        // instead.
        if (!IapScriptObjable.isFreeVideo)
        {
            Purchaser.Instance.BuyCoin(IapScriptObjable.ID);
        }
        else
        {
            AdsManager.Instance._ShowReward(RewardType.ForCoin);
        }
    }
    /// <summary>
    /// Walks the digits from the end and adds the separator after every third digit unless it is
    /// the last one, then reverses the text. Example: 1234567 builds "765,432,1", which reverses to
    /// "1,234,567".
    /// </summary>
    public static string IntToCurrencyString(int number, string separator)
    {
        //parse the input
        string tempStr = String.Empty;
        string resultStr = number.ToString();
        int count = 0;
        for (int i = resultStr.Length - 1; i >= 0; i--)
        {
            tempStr = tempStr + resultStr[i];
            count = count + 1;
            if ((count % 3) == 0 && count < resultStr.Length)
                tempStr = tempStr + separator;
        }
        //revert the processed String back
        String output = String.Empty;
        for (int j = tempStr.Length - 1; j >= 0; j--) output += tempStr[j];
        //return the result
        return output;
    }
}
