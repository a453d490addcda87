/*
 * Turns on a child badge image whenever the player can afford something not yet owned: a paid,
 * unbought, non-template car, or a paid, unbought skin, as enabled by checkcar and checkskin.
 * Start loads all cars and skins and finds the image, Update re-checks every frame, and a gold
 * change re-runs Start to reload both lists.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICheckBuy : MonoBehaviour

{
    CarsInfoObjectsAble[] cars;
    PlayerSkinsObjectsAble[] skins;

    Image img;

    [SerializeField]
    bool checkcar;
    [SerializeField]
    bool checkskin;

    void Awake()
    {
        this.RegisterListener(EventID.OnChangeGold, OnChangeGoldEvent);
    }
    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnChangeGold, OnChangeGoldEvent);
    }
    void OnChangeGoldEvent(object obj)
    {
        Start();
    }
    // Use this for initialization
    void Start()
    {
        cars = SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllCars();
        skins = SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllSkins();

        // GetComponentInChildren searches this object first, so its own Image is used if it has
        // one.
        img = GetComponentInChildren<Image>();
        Oncheck();
    }

    // Update is called once per frame
    void Update()
    {
        Oncheck();
    }
    public void Oncheck()
    {
        img.enabled = false;

        // The || stops at the first true, so skins are not scanned when a car is already
        // affordable.
        if (OnCheckBuyCars() == true || OnCheckBuySkins() == true)
        {
            img.enabled = true;
        }

    }
    bool  OnCheckBuyCars()
    {
        if (checkcar == false)
            return false;

        for (int i = 0; i < cars.Length; i++)
        {
            if (cars[i].isChooseTemplate == false && cars[i].isFree==false)
            {
                
                if (cars[i].isBuyed == false)
                {
                    // Equal money counts, e.g. a price of 1000 with 1000 money shows the badge.
                    if (Economy.instance.money >= cars[i]._CarInfo.Prices)
                    {
                        return true;
                    }
                }
            }
           
        }

        return false;
      
    }
    bool OnCheckBuySkins()
    {
        if (checkskin == false)
            return false;
        for (int i=0;i<skins.Length;i++)
        {
            if (skins[i].isFree == false)
            {
                
                if (skins[i].Isbuyed == false)
                {
                    if (Economy.instance.money >= skins[i].price)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }


}
