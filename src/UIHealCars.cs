/*
 * Draws one car stat as a row of bar images: _State picks speed, mass, suspension or power, and
 * the first val bars after index 0 are lit. Start shows the car at index 2 of the loaded list, and
 * each OnGetInfoCar event replaces it with the selected car.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIHealCars : MonoBehaviour
{

    [SerializeField]
   private int val;
    [SerializeField]
    Image[] ImgList;

    public enum StateHealCar
    {
        Speed,
        Mass,
        Supension,
        Power
        
    }
    public StateHealCar _State;

    CarsInfoObjectsAble CarInfo;
    void Awake()
    {
        this.RegisterListener(EventID.OnGetInfoCar, OnGetInfoCarEvent);
    }
    /// <summary>
    /// The switch mirrors the one in Start, so a selected car's stat replaces the initial one.
    /// </summary>
    void OnGetInfoCarEvent(object obj)
    {
        

        if (obj != null)
        {
            CarInfo = (CarsInfoObjectsAble)obj;
            switch(_State)
            {
                case StateHealCar.Speed:
                    {
                        val = CarInfo._CarInfo.speed;
                    }
                    break;
                case StateHealCar.Mass:
                    {
                        val = CarInfo._CarInfo.Mass;
                    }
                    break;
                case StateHealCar.Supension:
                    {
                        val = CarInfo._CarInfo.Supension;
                    }
                    break;
                case StateHealCar.Power:
                    {
                        val = CarInfo._CarInfo.power;
                    }
                    break;

            }
            UpdateSprite();
          
        }
    }
    void Start()
    {
        
        // UpdateSprite never toggles index 0; the bars are the images after it, in the order
        // GetComponentsInChildren returns them.
        ImgList = GetComponentsInChildren<Image>();
        CarInfo = SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllCars()[2];
        switch (_State)
        {
            case StateHealCar.Speed:
                {
                    val = CarInfo._CarInfo.speed;
                }
                break;
            case StateHealCar.Mass:
                {
                    val = CarInfo._CarInfo.Mass;
                }
                break;
            case StateHealCar.Supension:
                {
                    val = CarInfo._CarInfo.Supension;
                }
                break;
            case StateHealCar.Power:
                {
                    val = CarInfo._CarInfo.power;
                }
                break;

        }
        UpdateSprite();
    }
    
    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnGetInfoCar, OnGetInfoCarEvent);

    }
    void UpdateSprite()
    {
       
        // All bars are cleared first, so a lower value than before leaves the extra bars off.
        for (int i = 1; i < ImgList.Length; i++)
        {
            ImgList[i].enabled = false;
        }

        // Example: val 3 with six images lights indices 1 to 3, while a val of six or more, or
        // below 0, leaves every bar off.
        if (val >= 0 && val < ImgList.Length)
        {
            for (int i = 1; i <= val; i++)
            {
                ImgList[i].enabled = true;

            }
        }
        
    }

}
