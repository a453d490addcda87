/*
 * Keeps the car buttons' look in step with the selected car. On each OnGetInfoCar event every
 * other button goes back to normal, and the chosen one, if bought, is unlocked with its buy hint
 * hidden. Instance holds the last instance that ran Awake.
 */
using UnityEngine;
using UnityEngine.UI;


public class UICarContent : MonoBehaviour
{

    public static UICarContent Instance;
    [SerializeField]
    UIBtnCar[] MyUIBtnCars;

   
    CarsInfoObjectsAble _MyCars;

    void Awake()
    {
        Instance = this;
        this.RegisterListener(EventID.OnGetInfoCar, OnPlayerClickIconCarEvent);


    }
    // Use this for initialization
    void Start()
    {

    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnGetInfoCar, OnPlayerClickIconCarEvent);
    }


    void OnPlayerClickIconCarEvent(object obj)
    {

        if (obj != null)
        {
            _MyCars = (CarsInfoObjectsAble)obj;
            SetAllBtnToBGColor(_MyCars);
        }
    }

    public void SetAllBtnToBGColor(CarsInfoObjectsAble selectedCar)
    {
        
        foreach (UIBtnCar uibtncar in MyUIBtnCars)
        {
            

            // Buttons not showing the selected car are reset through SetBGOnWhiteNormal; an
            // unbought selected car keeps its current state.
            if (uibtncar._CarInfoObj != selectedCar)
            {
                uibtncar.SetBGOnWhiteNormal();
            }else
            {
              
                if (uibtncar._CarInfoObj.isBuyed == true)
                {
                    uibtncar.GetComponent<UIBtnCar>().isLock = false;
                    uibtncar.GetComponent<UIBtnCar>().CheckBuyUI.SetActive(false);

                }
            }
        }
    }
    /// <summary>
    /// Re-runs each button's Initial to refresh all of them from their car data.
    /// </summary>
    public void SetStateToCarsInfo()
    {
        foreach (UIBtnCar uibtncar in MyUIBtnCars)
        {
            uibtncar.Initial();
        }
    }
}
