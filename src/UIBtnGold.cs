/*
 * Runs the buy/equip button for the selected car. It tracks the car sent by OnGetInfoCar and
 * labels itself BUY, EQUIP or EQUIPED. A click equips a bought car or tries to buy it. Equipping
 * goes to LevelManager (SetUpCars outside the menu, ResetEquipCar inside it), and then
 * UICarContent recolours the car list. UnLock is the shared state that Update turns into the
 * button's enabled state and the lock overlay on every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using PandaGame;

public class UIBtnGold : MonoBehaviour
{
    public Text txtGold;
    public Image BackGroundLock;
    private CarsInfoObjectsAble CarInFo;
    private Button MyBtnBuy;
    private CarsInfoObjectsAble[] ListCars;
    private bool UnLock;
    public string ContentEquip = "EQUIP", ContentEquiped = "EQUIPED", ContentBuy = "BUY";
    void Awake()
    {
        this.RegisterListener(EventID.OnGetInfoCar, GetInfoCarEvent);
        ListCars = LoadFromResources.instance.GetAllCars();
        MyBtnBuy = GetComponent<Button>();
    }

    void Start()
    {
        MyBtnBuy.onClick.AddListener(EquipEven);
        _Initial();
    }
    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnGetInfoCar, GetInfoCarEvent);
    }
    /// <summary>
    /// Makes the same choice as GetInfoCarEvent, but does nothing while no car has been received
    /// yet.
    /// </summary>
    public void _Initial()
    {
        if (CarInFo != null)
        {
            if (CarInFo.isBuyed)
            {

                if (CarInFo.Equiped)
                {
                    UnLock = false;
                    txtGold.text = ContentEquiped;
                }
                else
                {
                    txtGold.text = ContentEquip;
                    UnLock = true;
                }
            }
            else
            {
                txtGold.text = ContentBuy;
                UnLock = true;
            }
        }
    }
    void GetInfoCarEvent(object obj)
    {
        if (obj != null)
        {
            CarInFo = (CarsInfoObjectsAble)obj;

            if (CarInFo.isBuyed)
            {
                if (CarInFo.Equiped)
                {
                    txtGold.text = ContentEquiped;
                    UnLock = false;
                }
                else
                {
                    txtGold.text = ContentEquip;
                    UnLock = true;
                }
            }
            else
            {
                UnLock = true;
                txtGold.text = ContentBuy;
            }
        }
    }
    /// <summary>
    /// Registered as the click listener in Start; with no car chosen, a click only prints.
    /// </summary>
    void EquipEven()
    {
        if (CarInFo != null)
        {
            SoundManager.PlaySFX("click");

            if (CarInFo.isBuyed)
            {
                // Already equipped: the button stays locked and nothing else changes.
                if (CarInFo.Equiped)
                {
                    print("xe nay da trang bi roi");
                    UnLock = false;

                }
                else
                {
                    print("trang bi xe khi da mua roi");
                    CarInFo.Equiped = true;
                    if (!GameManager.Instance.isInMenu)
                    {
                        print("khong phai main menu");
                        LevelManager.Instance.SetUpCars(CarInFo);
                    }
                    else
                    {
                        print("cao main menu main menu");

                        LevelManager.Instance.ResetEquipCar(CarInFo);
                    }
                    UICarContent.Instance.SetAllBtnToBGColor(CarInFo);
                    txtGold.text = ContentEquiped;
                    UnLock = false;
                }
            }
            else
            {
                print("mua carrrrrrrrrrr");
                BuyCar();
            }
        }
        else
        {
            print("ko co info car ");
        }
    }
    /// <summary>
    /// A purchase also equips the car. For example, money 1000 and price 600 leaves 400, and the
    /// car is flagged both bought and equipped. The gold marker panel on UICarInfoPn is then
    /// hidden.
    /// </summary>
    public void BuyCar()
    {
        // Money equal to the price is enough to buy.
        if (Economy.instance.money >= CarInFo._CarInfo.Prices)
        {
            SoundManager.PlaySFX("purchase");
            print("tru tien");
            Economy.instance.money -= CarInFo._CarInfo.Prices;
            CarInFo.isBuyed = true;
            CarInFo.Equiped = true;
            txtGold.text = ContentEquiped;

            if (!GameManager.Instance.isInMenu)
            {
                LevelManager.Instance.SetUpCars(CarInFo);
                UICarContent.Instance.SetAllBtnToBGColor(CarInFo);
            }
            else
            {
                LevelManager.Instance.ResetEquipCar(CarInFo);
                UICarContent.Instance.SetAllBtnToBGColor(CarInFo);
            }
            UnLock = false;
            UICarInfoPn.Instance.GoldCar.SetActive(false);
            PersistentSingleton<FBManager>.Instance.FollowChitieu("Level:" + StorageLocal.instance.GetCurrentLevel(), CarInFo.name);
        }
        else
        {
            // Short of money, it plays a sound and posts OnChangeAnimationWhenNotEnought, which
            // UIBGGoldpn answers by starting its animation; the button stays unlocked.
            SoundManager.PlaySFX("no_money");
            this.PostEvent(EventID.OnChangeAnimationWhenNotEnought);
            UnLock = true;
            print("ko du tiennnnnnn hien thi IAP");
        }
    }
    /// <summary>
    /// UnLock false disables the Button component and shows the lock image; true does the opposite.
    /// </summary>
    void Update()
    {
        if (UnLock)
        {
            MyBtnBuy.enabled = true;
            BackGroundLock.enabled = false;
        }
        else
        {
            MyBtnBuy.enabled = false;
            BackGroundLock.enabled = true;
        }
    }
}
