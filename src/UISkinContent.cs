/*
 * Updates the row of skin buttons when a skin is picked through the info-skin event. Every other
 * button goes back to its plain white background. The picked button, if that skin is already
 * bought, is unlocked and loses its buy icon. SetStateToSkinInfo sets every button up again.
 */
using UnityEngine;

public class UISkinContent : MonoBehaviour
{
    public static UISkinContent Instance;

    [SerializeField] private UIBtnSkin[] MyUIBtnSkins;
    PlayerSkinsObjectsAble _MySkin;

    private void Awake()
    {
        Instance = this;   
		// The listener is added in Awake and removed in OnDestroy, so it lasts as long as this
		// object does.
		this.RegisterListener(EventID.OnGetInfoSkin, OnPlayerClickIconSkinEvent);
    }
    // Start is called before the first frame update
    void Start()
    {
       
    }


    private void OnDestroy()
    {
		this.RemoveEvent(EventID.OnGetInfoSkin, OnPlayerClickIconSkinEvent);

	}
    private void OnPlayerClickIconSkinEvent(object obj)
    {
        
        if(obj!=null){
            _MySkin= (PlayerSkinsObjectsAble)obj;
            SetAllBtnToBGColor(_MySkin);
        }
    }

    public void SetAllBtnToBGColor(PlayerSkinsObjectsAble selectedSkin)
    {
        foreach (UIBtnSkin btnskin in MyUIBtnSkins)
        {
            // Skins are compared by reference; the picked button keeps the background it already
            // had.
            if (btnskin.InfoSkin != selectedSkin)
            {
                btnskin.SetBGOnWhiteNormal();
            }
            else
            {
             	if(btnskin.InfoSkin.Isbuyed){
					btnskin.GetComponent<UIBtnSkin>().isLock = false;
                    btnskin.GetComponent<UIBtnSkin>().UIiconcheckbuy.SetActive(false);
                }
            }
         

        }

    }
    public void SetStateToSkinInfo()
    {
        foreach (UIBtnSkin btnskin in MyUIBtnSkins)
        {
            btnskin.Initial();
        }
    }
}
