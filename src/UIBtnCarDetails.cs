/*
 * Shows the description and the price or status label of the car last posted through OnGetInfoCar;
 * null payloads are ignored.
 */
using PandaGame;
using UnityEngine;
using UnityEngine.UI;

public class UIBtnCarDetails : MonoBehaviour
{
    public Text CarDetails, txtPrice;
    private CarsInfoObjectsAble CarInfo;
    public string ContentPrice = "PRICE:", ContentEquip = "STATUS:";


    private void Awake()
    {

        this.RegisterListener(EventID.OnGetInfoCar, OnGetInfoCarEvent);
        

    }
    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnGetInfoCar, OnGetInfoCarEvent);
    }

    void OnGetInfoCarEvent(object obj)
    {
        if (obj != null)
        {
            CarInfo = (CarsInfoObjectsAble)obj;
            UpdateDetais();
        }

    }


    void UpdateDetais()
    {
        CarDetails.text = CarInfo._CarInfo.Description;
        // Bought or free cars end on the status label because the later checks overwrite it. An
        // unbought car flagged as equipped matches no branch and keeps its previous label.
        if (!CarInfo.isBuyed && !CarInfo.Equiped && !CarInfo.isFree)
        {
            txtPrice.text = ContentPrice;
        }

        if (CarInfo.isBuyed)
        {
            txtPrice.text = ContentEquip;
        }
        if (CarInfo.isFree)
        {
            txtPrice.text = ContentEquip;
        }
    }
}
