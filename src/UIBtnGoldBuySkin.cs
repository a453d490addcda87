/*
 * Counterpart of the car buy button for skins. It follows the skin posted by OnGetInfoSkin, labels
 * itself BUY, EQUIP or EQUIPED, and shows a set of shop images only while the skin is unbought. A
 * click equips an owned or free skin through LevelManager and UISkinContent, or tries to buy it
 * with Economy money. Each handler recomputes UnLock, and Update applies it on every frame to the
 * button and the lock overlay.
 */
using PandaGame;
using UnityEngine;
using UnityEngine.UI;

public class UIBtnGoldBuySkin : MonoBehaviour
{
    public Text txtGold;
    public Image[] CarShopImages; public Image BackGroundLock;
    private PlayerSkinsObjectsAble SkinInFo;
    private Button MyBtnBuy;
    private PlayerSkinsObjectsAble[] ListSkinInfo;
    private bool UnLock;
    public string ContentEquip = "EQUIP", ContentEquiped = "EQUIPED", ContentBuy = "BUY";
    void Awake()
    {
        // Registered in Awake and removed in OnDestroy; the skin list is loaded once here.
        this.RegisterListener(EventID.OnGetInfoSkin, GetInfoSkinEvent);
        ListSkinInfo = LoadFromResources.instance.GetAllSkins();
        MyBtnBuy = GetComponent<Button>();
    }
    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnGetInfoSkin, GetInfoSkinEvent);
    }

    /// <summary>
    /// A null payload is ignored; any payload that is not a PlayerSkinsObjectsAble throws
    /// InvalidCastException at the cast.
    /// </summary>
    void GetInfoSkinEvent(object obj)
    {
        if (obj != null)
        {
            SkinInFo = (PlayerSkinsObjectsAble)obj;

            if (SkinInFo.Isbuyed)
            {
                for (int i = 0; i < CarShopImages.Length; i++)
                {
                    CarShopImages[i].enabled = false;
                }
                if (SkinInFo.Equiped)
                {
                    if (txtGold.text != null)
                    {
                        txtGold.text = ContentEquiped;
                    }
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
                // Unbought skins show the shop images; bought ones hide them above.
                for (int i = 0; i < CarShopImages.Length; i++)
                {
                    CarShopImages[i].enabled = true;
                }
            }
        }
    }

    void Start()
    {
        MyBtnBuy.onClick.AddListener(EquipEven);
        _Initial();
    }

    /// <summary>
    /// Mirrors GetInfoSkinEvent; it changes nothing while no skin has been received, so Start then
    /// leaves the label and images as they were set in the scene.
    /// </summary>
    private void _Initial()
    {
        if (SkinInFo != null)
        {

            if (SkinInFo.Isbuyed)
            {

                if (SkinInFo.Equiped)
                {
                    UnLock = false;
                    txtGold.text = ContentEquiped;
                    for (int i = 0; i < CarShopImages.Length; i++)
                    {
                        CarShopImages[i].enabled = false;
                    }
                }
                else
                {
                    txtGold.text = ContentEquip;
                    for (int i = 0; i < CarShopImages.Length; i++)
                    {
                        CarShopImages[i].enabled = false;
                    }
                    UnLock = true;
                }
            }
            else
            {
                txtGold.text = ContentBuy;
                for (int i = 0; i < CarShopImages.Length; i++)
                {
                    CarShopImages[i].enabled = true;
                }
                UnLock = true;
            }
        }
    }

    void EquipEven()
    {
        if (SkinInFo != null)
        {
            SoundManager.PlaySFX("click");

            // Free skins skip the purchase path and are equipped with SetUpSkin whatever the menu
            // state, while bought skins choose between SetUpSkin and ResetEquipSkin.
            if (!SkinInFo.isFree)
            {
                if (SkinInFo.Isbuyed)
                {

                    // Already equipped: the shop images are hidden and the button stays locked.
                    if (SkinInFo.Equiped)
                    {
                        for (int i = 0; i < CarShopImages.Length; i++)
                        {
                            CarShopImages[i].enabled = false;
                        }
                        print("skin nay da trang bi roi");
                        UnLock = false;
                    }
                    else
                    {
                        print("trang bi xe khi da mua roi");

                        for (int i = 0; i < CarShopImages.Length; i++)
                        {
                            CarShopImages[i].enabled = false;
                        }
                        // Equip order: the skin is flagged first, then passed to LevelManager
                        // (SetUpSkin in play, ResetEquipSkin in the menu). After that
                        // UISkinContent recolours the list and this button locks.
                        SkinInFo.Equiped = true;
                        if (!GameManager.Instance.isInMenu)
                        {
                            LevelManager.Instance.SetUpSkin(SkinInFo);
                        }
                        else
                        {
                            LevelManager.Instance.ResetEquipSkin(SkinInFo);
                        }
                        UISkinContent.Instance.SetAllBtnToBGColor(SkinInFo);
                        txtGold.text = ContentEquiped;
                        UnLock = false;
                    }
                }
                else
                {
                    print("mua carrrrrrrrrrr");

                    BuySkin();
                }
            }
            else
            {
                for (int i = 0; i < CarShopImages.Length; i++)
                {
                    CarShopImages[i].enabled = false;
                }
                SkinInFo.Equiped = true;
                LevelManager.Instance.SetUpSkin(SkinInFo);
                UISkinContent.Instance.SetAllBtnToBGColor(SkinInFo);
                txtGold.text = ContentEquiped;
                UnLock = false;
            }
        }
        else
        {
            print("ko co info car ");
        }
    }

    /// <summary>
    /// Price 300 with money 300 succeeds and leaves 0, while money 299 fails. On success the skin
    /// is flagged bought and labelled EQUIPED. It is then handed to LevelManager and UISkinContent,
    /// its shop images are hidden and the gold panel on UISkinInfo is closed.
    /// </summary>
    private void BuySkin()
    {
        if (Economy.instance.money >= SkinInFo.price)
        {
            SoundManager.PlaySFX("purchase");
            print("tru tien");
            Economy.instance.money -= SkinInFo.price;
            SkinInFo.Isbuyed = true;
            txtGold.text = ContentEquiped;
            if (!GameManager.Instance.isInMenu)
            {
                LevelManager.Instance.SetUpSkin(SkinInFo);
            }
            else
            {
                LevelManager.Instance.ResetEquipSkin(SkinInFo);
            }
            UISkinContent.Instance.SetAllBtnToBGColor(SkinInFo);
            UnLock = false;
            for (int i = 0; i < CarShopImages.Length; i++)
            {
                CarShopImages[i].enabled = false;
            }
            UISkinInfo.Instance.GoldCar.SetActive(false);
            // Logs the spend together with the current level and the skin asset's name.
            PersistentSingleton<FBManager>.Instance.FollowChitieu("Level:" + StorageLocal.instance.GetCurrentLevel(), SkinInFo.name);
        }
        else
        {
            // On failure the not-enough animation event fires and the button stays unlocked.
            SoundManager.PlaySFX("no_money");
            this.PostEvent(EventID.OnChangeAnimationWhenNotEnought);
            UnLock = true;
            print("ko du tiennnnnnn hien thi IAP");
        }
    }

    /// <summary>
    /// Applies UnLock every frame: false disables the Button component and shows the lock image.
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
