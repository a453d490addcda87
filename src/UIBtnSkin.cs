/*
 * Drives one skin button in the outfit list. Start draws the avatar, then picks the background
 * colour, lock state and buy hint from the skin's free, bought and equipped flags and the player's
 * money. A gold change re-runs Start through Initial, and Update copies isLock onto the lock image
 * every frame. A click paints ColorPress and posts OnGetInfoSkin with this skin, which every skin
 * button also receives.
 */
using UnityEngine.UI;
using UnityEngine;

[RequireComponent(typeof(Button))]
public class UIBtnSkin : MonoBehaviour
{
   
    [SerializeField]
    Button _MyButton;

    public GameObject UIiconcheckbuy;

    UnityEngine.Events.UnityAction SentInfo;

    public Image BGLock;
    public Image BGColor;
    public Image Avatar;
    /// <summary>
    /// Start never changes isLock for free skins, so their lock image follows whatever value it
    /// already holds.
    /// </summary>
    public bool isLock;

    public PlayerSkinsObjectsAble InfoSkin;

    [SerializeField]
    Color ColorEquip=Color.cyan;
    [SerializeField]
    Color ColorPress = Color.red;
    [SerializeField]
    Color ColoNormal = Color.white;
    void Awake()
    {
        this.RegisterListener(EventID.OnGetInfoSkin, OnGetInfoSkinEvent);
        this.RegisterListener(EventID.OnChangeGold, OnchangeGoldEvent);
    }
    void OnchangeGoldEvent(object obj)
    {
        Initial();
    }
    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnGetInfoSkin, OnGetInfoSkinEvent);
        this.RemoveEvent(EventID.OnChangeGold, OnchangeGoldEvent);
    }
    /// <summary>
    /// The payload is ignored: whichever skin was clicked, this button unlocks itself only if its
    /// own skin is already bought.
    /// </summary>
    void OnGetInfoSkinEvent(object obj)
    {
        if (InfoSkin.Isbuyed)
        {
            isLock = false;
        }
    }
    // Use this for initialization
    void Start()
    {
        Avatar.sprite = this.InfoSkin.icon;
        Avatar.raycastTarget = false;
        Avatar.preserveAspect = true;
        UIiconcheckbuy.SetActive(false);

        // This runs again on every refresh. Free skins are forced to bought each time, and keep
        // their equipped state and colour.
        if (InfoSkin.isFree==true)
        {

            InfoSkin.Isbuyed = true;
            BGColor.color = InfoSkin.Equiped == true ? ColorEquip : ColoNormal;
            BGLock.gameObject.SetActive(false);


        }
        else
        {
            if (InfoSkin.Isbuyed == true)
            {
                UIiconcheckbuy.SetActive(false);
                isLock = false;
                if (InfoSkin.Equiped == true)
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

                // The buy hint appears when money is at least the price, so a skin costing exactly
                // the current money shows it.
                if (Economy.instance.money >= InfoSkin.price)
                {
                    UIiconcheckbuy.SetActive(true);
                }
                else
                {
                    UIiconcheckbuy.SetActive(false);
                }
            }
        }

        // Start runs again on each refresh, and the null check keeps the click listener from being
        // added a second time.
        if (SentInfo == null)
        {
            SentInfo += new UnityEngine.Events.UnityAction(SentInfoAction);
            _MyButton.onClick.AddListener(SentInfo);
        }

    }

    /// <summary>
    /// Re-runs the whole Start refresh; OnchangeGoldEvent calls it after each gold change.
    /// </summary>
    internal void Initial()
    {
        Start();
    }

    void SentInfoAction()
    {

 
        SoundManager.PlaySFX("click");


        BGColor.color = ColorPress;
        this.PostEvent(EventID.OnGetInfoSkin, InfoSkin);
    }
    private void Update()
    {
        if (isLock == true)
        {
            BGLock.gameObject.SetActive(true);

        }
        else
        {
            BGLock.gameObject.SetActive(false);
         
        }
    }
    /// <summary>
    /// Repeats Start's bought and unbought colouring without touching the buy hint or checking
    /// money, so it can return a pressed button to its normal look.
    /// </summary>
    public void SetBGOnWhiteNormal()
    {
        if (InfoSkin.Isbuyed == true)
        {

            isLock = false;
            if (InfoSkin.Equiped == true)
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
