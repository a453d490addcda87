/*
 * Builds the flash-sale list on Start. For each IAP pack that LoadFromResources marks as a flash
 * sale, it instantiates pref under this object, fills it through btnIapSales.setonStart and
 * records it in Listitems. Awake publishes the component as the static Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIFlashSalesControl : MonoBehaviour {
    private IAPScriptObjecAble[] IapInfos;

    public static UIFlashSalesControl Instance;
    public ScrollRect _scroll;
    public GameObject  pref;
    [SerializeField]
    List<GameObject> Listitems;
    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start () {
       
       
        Listitems = new List<GameObject>();
        IapInfos = SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllIapPack();
        for (int i = 0; i < IapInfos.Length; i++)
        {
            if (IapInfos[i].isFlashSale)
            {
                GameObject temp = Instantiate(pref);
                temp.transform.SetParent(this.transform);
                temp.transform.localScale = new Vector3(1,1,1);
                // Keeps the prefab's world x and y as local coordinates and sets local z to 0.
                temp.transform.localPosition =new Vector3(temp.transform.position.x, temp.transform.position.y,0);
                btnIapSales script = temp.GetComponent<btnIapSales>();
              script.   setonStart(IapInfos[i]);
                Listitems.Add(temp);
            }
           
        }
    }
  

    public void setonStart()
    {
        // Runs Start again, so the packs are fetched anew and another item is instantiated for
        // each flash-sale pack.
        Start();
    }
}
