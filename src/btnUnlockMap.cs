/*
 * Handles the buy button for a selected map, storing the map sent with each selection event. On
 * click, free or already bought maps only log. Otherwise the player's money is compared with the
 * price, which opens either the buy panel or the not-enough-money panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class btnUnlockMap : MonoBehaviour
{

    private MapsInfoScriptObjectAble MyMap;

    [SerializeField]
    private Button MyButton;

    // Use this for initialization
    void Start()
    {
        EventDispatcherExtension.RegisterListener(this, EventID.OnBtnSelectMapInfo, GetInfoMapEvent);
        MyButton.onClick.AddListener(() => OnClick());
    }

    private void GetInfoMapEvent(object obj)
    {
        // A null payload keeps the previously stored map.
        if (obj != null)
        {
            MyMap = (MapsInfoScriptObjectAble)obj;
        }



    }
    void OnClick()
    {
        SoundManager.PlaySFX("click");

        if (MyMap != null)
        {


            if (MyMap.IsFree)
            {

                print("Fucking... why do display this buton");
            }
            else if (MyMap.IsBuyed)
            {
                print("Fuckkk ... i'm buyed ,why rebuy ???");

            }
            else
            {
                print("money: " + Economy.instance.money);

                // The test uses >=, so money equal to the price opens the buy panel; with 500
                // money and a price of 800 the else branch runs.
                if (Economy.instance.money >= MyMap.Prices)
                {
                    print("have money");
                    UIBGSelect.Instance.SetBgBuyMap(true);
                    UIBGBuyMap.Instance.GetMapInfo(MyMap);

                }
                else
                {                  

                    SoundManager.PlaySFX("no_money");

                    // The map is kept in LogicManager and posted with the event, so listeners know
                    // which map the shortfall is for.
                    SinglentonMonoBehaviour<LogicManager>.instance.CurrentSelectMapTemp = MyMap;
                    this.PostEvent(EventID.OnNoteMoneyWatchVideo, MyMap);
                    this.PostEvent(EventID.OnChangeAnimationWhenNotEnought);

                    print("not enought money (display panel Enought) !!!!");
                    UIBGSelect.Instance.SetBGNotEnough(true);
                }

            }
        }
    }

    private void OnDestroy()
    {
        EventDispatcherExtension.RemoveEvent(this, EventID.OnBtnSelectMapInfo, GetInfoMapEvent);
    }
}
