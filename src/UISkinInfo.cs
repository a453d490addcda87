/*
 * Shows the details panel for the picked skin: banner, name image, and the price while the skin
 * isn't owned yet. Each info-skin event refreshes the panel through OnIntitial.
 */
using UnityEngine;
using UnityEngine.UI;
public class UISkinInfo : MonoBehaviour
{
    public static UISkinInfo Instance;

      PlayerSkinsObjectsAble _PlayerInfoObjects;
    public GameObject GoldCar;

    public Image AvartarBanner;
    public Image NameCar;
    public Text txtGold;
    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The listener is added in Start rather than Awake, so an event raised before this Start
        // is missed.
        this.RegisterListener(EventID.OnGetInfoSkin, OnGetInfoSkinEvent);
        // Does nothing until a skin has been received, since the field starts null.
        OnIntitial();
    }

    private void OnGetInfoSkinEvent(object obj)
    {
        
        if (obj != null)
        {
            _PlayerInfoObjects = (PlayerSkinsObjectsAble)obj;
            OnIntitial();
        }
    }

    private void OnDestroy()
    {
		this.RemoveEvent(EventID.OnGetInfoSkin, OnGetInfoSkinEvent);
	}
    public void OnIntitial()
    {
        if (_PlayerInfoObjects != null)
        {
            AvartarBanner.sprite = _PlayerInfoObjects.Banner;
            NameCar.sprite = _PlayerInfoObjects.SpriteName;
        
            if (!_PlayerInfoObjects.Isbuyed)
            {
                GoldCar.SetActive(true);
                // "n0" groups thousands and shows no decimals: 12500 shows as 12,500 under an
                // English culture.
                txtGold.text = _PlayerInfoObjects.price.ToString("n0");
            }
            else
            {
                GoldCar.SetActive(false);
                txtGold.text = string.Empty;
            }
        }
    }

    internal void SetAllBtnToBGColor(PlayerSkinsObjectsAble skinInFo)
    {
      
    }
}
