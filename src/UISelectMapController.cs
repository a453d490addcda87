/*
 * Fills the map selection screen with one button per map and keeps only one of them outlined.
 * Start creates a button for each map in ascending ID order and gives it its map. The outline
 * event then switches off the outline on every other button.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UISelectMapController : MonoBehaviour
{
   public GameObject PrefSelect;
    MapsInfoScriptObjectAble[] Maps;

    /// <summary>
    /// Holds the buttons in creation order; setoutline walks only the buttons made in Start.
    /// </summary>
    List<GameObject> ListPref = new List<GameObject>();

    protected void Awake()
    {
    	this.RegisterListener(EventID.OnOutlineSelectMap, SetOutlineAllMaps);
	}
    private void OnDestroy()
    {
		this.RemoveEvent(EventID.OnOutlineSelectMap, SetOutlineAllMaps);
	}

    private void SetOutlineAllMaps(object obj)
    {
        if(obj!=null){
            MapsInfoScriptObjectAble mapCurrentSetOutline=(MapsInfoScriptObjectAble)obj;
            setoutline(mapCurrentSetOutline);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        Maps = SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllMaps();
       // Sorting by ID fixes the on-screen order, whatever order the loader returns.
       MapsInfoScriptObjectAble[] MapsSorted=Maps.OrderBy(id => id.ID).ToArray();
        for (int i = 0; i < MapsSorted.Length; i++)
        {
            GameObject pref = Instantiate(PrefSelect);
            pref.transform.SetParent(this.gameObject.transform);
            pref.transform.localPosition = new Vector3(pref.transform.localPosition.x, pref.transform.localPosition.y,0);
            pref.transform.localScale = new Vector3(1f, 1f, 1f);
            ListPref.Add(pref);
            var uIBtn = pref.GetComponent<UIBtnSelectMap>();
            uIBtn.SetonStart(MapsSorted[i]);
        }
 

	}
    private void setoutline(MapsInfoScriptObjectAble maps){
        for (int i = 0; i < ListPref.Count; i++)
        {        
            UIBtnSelectMap UIbtn = ListPref[i].GetComponent<UIBtnSelectMap>();
            // The button whose IDMAP matches is left untouched; only the others are switched off.
            if (!UIbtn.MapInfo.IDMAP.Equals(maps.IDMAP))
            {
                UIbtn.setOutline(false);
            }
        }
    }
}
