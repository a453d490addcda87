/*
 * Drives one map-selection button. SetonStart stores the map asset and fills in the name, number
 * and images. Each click plays a sound, shows the outline and posts OnBtnSelectMapInfo and
 * OnOutlineSelectMap with the map. Every frame, Update shows the lock for unbought paid maps and
 * tells the child UISelectMapCheckBuyMap whether the current money covers the price.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Purchasing;
using Stores;

[RequireComponent(typeof(Button))]
public class UIBtnSelectMap : MonoBehaviour
{
    [HideInInspector]
    public MapsInfoScriptObjectAble MapInfo;
    public Text UIMapName;
    public Text UINumberName;
    public Image BGMap;
    public Image BGLock;
    public Image ImgLock;
    public Image Outline;
    public Button MyButton;

    UISelectMapCheckBuyMap uiselectCheckMap;


    void Start()
    {
        BGLock.gameObject.SetActive(false);
        Outline.enabled = false;
    }
    void Awake()
    {


       
            // This is found in Awake so it exists before Update passes it the affordability flag;
            // only unbought paid maps use it.
            uiselectCheckMap = GetComponentInChildren<UISelectMapCheckBuyMap>();
    }
    public void SetonStart(MapsInfoScriptObjectAble map)
    {

        MapInfo = map;
        _Intitial();
        MyButton.onClick.AddListener(() => MyButtonAction());


    }
    private void MyButtonAction()
    {
        
        SoundManager.PlaySFX("click");

        Outline.enabled = true;
        this.PostEvent(EventID.OnBtnSelectMapInfo, MapInfo);
        this.PostEvent(EventID.OnOutlineSelectMap, MapInfo);
    }
    public void _Intitial()
    {
        UIMapName.text = MapInfo.MapName;
        // IDs count from zero while the label counts from one, so ID 0 shows "1".
        UINumberName.text = (MapInfo.ID + 1).ToString();
        BGMap.sprite = MapInfo.MapImage;
        ImgLock.sprite =MapInfo.LockImage;
    }
    public void setOutline(bool v)
    {
        Outline.enabled = v;
    }

    void Update()
    {
        if (MapInfo.IsFree==false)
        {
            if (MapInfo.IsBuyed == true)
            {
                BGLock.gameObject.SetActive(false);
            }
            else
            {
                BGLock.gameObject.SetActive(true);


                // A price equal to the money counts as affordable, e.g. Prices 500 with money 500
                // passes true.
                if (MapInfo.Prices <= Economy.instance.money)
                {
                    uiselectCheckMap.setonStart(true);

                }
                else
                {
                    uiselectCheckMap.setonStart(false);
                }
            }

        }
        else
        {
            // Free maps are marked bought on every frame, so code that reads IsBuyed treats them
            // as owned.
            MapInfo.IsBuyed = true;
        }
    }


}
