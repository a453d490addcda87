/*
 * Shows the selected car's banner, its name sprite and, for unbought cars, its price. Each
 * OnGetInfoCar event that carries a car stores it and calls OnIntitial. Instance refers to the
 * last panel that ran Awake.
 */
using UnityEngine.UI;
using UnityEngine;

public class UICarInfoPn : MonoBehaviour
{
    public static UICarInfoPn Instance;
    CarsInfoObjectsAble _CarInfoObjects;
    public GameObject GoldCar;


    public Image AvartarBanner;
    public Image NameCar;
    public Text txtGold;

    void Awake()
    {
        Instance = this;

        this.RegisterListener(EventID.OnGetInfoCar, OnGetInfoCarEvent);
    }
    // Use this for initialization
    void Start()
    {

    }
    
    
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnGetInfoCar, OnGetInfoCarEvent);
    }

    void OnGetInfoCarEvent(object obj)
    {
        if (obj != null)
        {
            _CarInfoObjects = (CarsInfoObjectsAble)obj;
            OnIntitial();
        }
    }

    /// <summary>
    /// Needs _CarInfoObjects set by an event first. Bought cars hide the gold row and clear the
    /// text so no old price remains.
    /// </summary>
    public void OnIntitial()
    {
        AvartarBanner.sprite = this._CarInfoObjects._CarInfo.Banner;
        NameCar.sprite = this._CarInfoObjects.SpriteName;
        if (_CarInfoObjects.isBuyed == false)
        {
            GoldCar.SetActive(true);
            txtGold.text = Economy.IntToCurrencyString(_CarInfoObjects._CarInfo.Prices, ",");

        }
        else
        {
            GoldCar.SetActive(false);
            txtGold.text = string.Empty;
        }
    }
}
