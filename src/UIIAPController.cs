/*
 * Builds the scrollable shop row of purchase packs. Start deletes the items already under this
 * object and creates one prefab item for each pack that is not a flash sale. It then sizes the
 * scroll content to fit them. setonStart lets other scripts run the whole build again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIIAPController : MonoBehaviour
{
    IAPScriptObjecAble[] IapInfos;
    /// <summary>
    /// Assigned in Awake, so if several controllers exist, the last one to wake is the one callers
    /// reach.
    /// </summary>
    public static UIIAPController instance;
    public ScrollRect MyScroll;
    public GameObject pref;

    [SerializeField] private List<GameObject> ListItems;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Counts one shop visit each time Start runs, reruns through setonStart included.
        PersistentSingleton<FlashSaleStorageLocal>.Instance.AddnumClickIap();
         // A rebuild first removes the items of the earlier run, then starts a fresh list.
         foreach (Transform item in transform)
         {
             Destroy(item.gameObject);
         }
         ListItems=new List<GameObject>();
        print("zo start");
        IapInfos = SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllIapPack();


        for (int i = 0; i < IapInfos.Length; i++)
        {
            if (!IapInfos[i].isFlashSale)
            {
                GameObject IAP = Instantiate(pref);
                IAP.transform.SetParent(this.transform);
                IAP.transform.localScale = new Vector3(1f, 1f, 1f);
                // Zeroes the item's depth; x and y come from the item's world position.
                IAP.transform.localPosition = new Vector3(IAP.transform.position.x, IAP.transform.position.y, 0);
                var objIAP = IAP.GetComponent<BtnIAP>();
                objIAP.SetonStart(IapInfos[i]);

                ListItems.Add(IAP);
            }

        }
        var rectLastItem = ListItems[ListItems.Count - 1].GetComponent<RectTransform>();

        var rect = MyScroll.content;
        // Each item reserves 300 units of width, so four packs give content 1200 wide; the height
        // is kept.
        rect.sizeDelta = new Vector2(ListItems.Count*300f , rect.sizeDelta.y);
        // Scrolls back to the left edge after each build.
        rect.anchoredPosition = new Vector2(0, rect.anchoredPosition.y);
        
        rect.localPosition= new Vector2(0, rect.localPosition.y);
        
	}

    /// <summary>
    /// Reruns Start from outside, which replaces the items under this object with a new set.
    /// </summary>
    public void setonStart(){
        this.Start();
    }
}
