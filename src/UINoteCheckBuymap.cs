/*
 * Toggles a note marker that tells the player a map can be bought now. The map list is loaded in
 * Start, and every gold change runs the same check again.
 */
using UnityEngine;

public class UINoteCheckBuymap : MonoBehaviour
{
    MapsInfoScriptObjectAble[] Allmaps;
    public GameObject note;
    private void Awake()
    {
    	this.RegisterListener(EventID.OnChangeGold, OnChangeGoldEvent);
    }

    private void OnDestroy()
    {
		this.RemoveEvent(EventID.OnChangeGold, OnChangeGoldEvent);
	}
    private void OnChangeGoldEvent(object obj)
    {
		// Allmaps is filled in Start, so a gold change arriving before Start fills it here.
		if(Allmaps==null || Allmaps.Length==0){
    	Allmaps=SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllMaps();
		}
        setup();
	}

    public void setup(){
        if(check()){
            note.SetActive(true);
        }else{
            note.SetActive(false);
        }
    }
    void Start()
    {
    	Allmaps= SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllMaps();
        setup();
    }

 public bool check(){
       
        for (int i = 0; i < Allmaps.Length; i++)
        {
            // A map counts only if it costs something, isn't owned yet and the current balance
            // reaches its price; the first match ends the search.
            if (!Allmaps[i].IsFree && !Allmaps[i].IsBuyed &&Economy.instance.money >= Allmaps[i].Prices)
            {
                return true;
            }
        }
        return false;
 }
   
}
