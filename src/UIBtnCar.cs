/*
 * Runs one car button in the shop list. Start fills it from its CarsInfoObjectsAble asset and
 * picks its colour, its lock and the affordable-purchase marker. A click highlights the button and
 * posts OnGetInfoCar with the asset. Every OnChangeGold event reruns Start through Initial, so a
 * change in money refreshes the marker. Update copies isLock onto the lock overlay every frame.
 */
using PandaGame;
using UnityEngine;
using UnityEngine.UI;

public class UIBtnCar : MonoBehaviour
{
    [SerializeField] private Button _MyButton;
    UnityEngine.Events.UnityAction SentInfo;
    public Image BGLock, BGColor, Avatar;
    public GameObject CheckBuyUI;
    public bool isLock;
    public CarsInfoObjectsAble _CarInfoObj;
    [SerializeField]
    private Color ColorEquip = Color.cyan, ColorPress = Color.red, ColoNormal = Color.white;
    /// <summary>
    /// Listeners are added in Awake and removed again in OnDestroy.
    /// </summary>
    private void Awake()
    {
        this.RegisterListener(EventID.OnGetInfoCar, OnGetInfoCarEvent);
        this.RegisterListener(EventID.OnChangeGold, OnchangeGoldEvent);


    }

    private void OnchangeGoldEvent(object obj)
    {
        Initial();
    }

    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnGetInfoCar, OnGetInfoCarEvent);
        this.RemoveEvent(EventID.OnChangeGold, OnchangeGoldEvent);
    }

    /// <summary>
    /// Every button receives every car's selection event, but this checks only its own asset and
    /// can only clear the lock, never set it.
    /// </summary>
    void OnGetInfoCarEvent(object obj)
    {
        if (_CarInfoObj.isBuyed)
        {
            isLock = false;
        }
    }

    void Start()
    {
        Avatar.sprite = _CarInfoObj._CarInfo.Icon;
        Avatar.raycastTarget = false;
        Avatar.preserveAspect = true;
        CheckBuyUI.SetActive(false);

        // Free cars are marked bought every time this runs, and keep their equipped state and
        // colour.
        if (_CarInfoObj.isFree)
        {
            _CarInfoObj.isBuyed = true;
            BGColor.color = _CarInfoObj.Equiped ? ColorEquip : ColoNormal;
            BGLock.gameObject.SetActive(false);


        }
        else
        {
            if (_CarInfoObj.isBuyed)
            {
                CheckBuyUI.SetActive(false);
                isLock = false;
                if (_CarInfoObj.Equiped)
                {
                    BGColor.color = ColorEquip;
                }
                else
                {
                    BGColor.color = ColoNormal;
                }
            }
            else
            {
                BGColor.color = ColoNormal;
                isLock = true;
                // Price 500 with money 800 shows the buy marker and money 300 hides it; equal
                // amounts count as affordable.
                if (_CarInfoObj._CarInfo.Prices <= Economy.instance.money)
                {
                    CheckBuyUI.SetActive(true);
                }
                else
                {
                    CheckBuyUI.SetActive(false);
                }
            }
        }
        // Start runs again on each gold change through Initial, so this guard stops the click
        // listener from being added more than once.
        if (SentInfo == null)
        {
            SentInfo += SentInfoAction;
            _MyButton.onClick.AddListener(SentInfo);
        }

    }
    void SentInfoAction()
    {
        SoundManager.PlaySFX("click");
        // The press colour stays until SetBGOnWhiteNormal or Initial recolours the button.
        BGColor.color = ColorPress;
        this.PostEvent(EventID.OnGetInfoCar, _CarInfoObj);


    }

    public void Initial()
    {
        Start();
    }
    void Update()
    {
        if (isLock)
        {
            BGLock.gameObject.SetActive(true);
        }
        else
        {
            BGLock.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Recomputes colour and lock the same way Start does for non-free cars, but leaves the buy
    /// marker as it is.
    /// </summary>
    public void SetBGOnWhiteNormal() // set lai mau
    {
        if (_CarInfoObj.isBuyed)
        {
            isLock = false;
            if (_CarInfoObj.Equiped)
            {
                BGColor.color = ColorEquip;
            }
            else
            {
                BGColor.color = ColoNormal;
            }
        }
        else
        {
            BGColor.color = ColoNormal;
            isLock = true;
        }
    }
}
