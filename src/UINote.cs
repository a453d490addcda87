/*
 * Shows how many rewarded videos would cover the gold still missing for the selected map. The map
 * arrives with the note-money event, and later gold-change events recompute the count for that
 * same map.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINote : MonoBehaviour
{
	public Text textnumber;
	public GameObject Note;
	MapsInfoScriptObjectAble CurrentSelectmap;

    private void Awake()
    {
		this.RegisterListener(EventID.OnNoteMoneyWatchVideo, OnNoteMoney);
		this.RegisterListener(EventID.OnChangeGold, OnChangeGoldEvent);
		Note.SetActive(false);
	}

	public void checkcackieu()
	{
		double goldneed = CurrentSelectmap.Prices - Economy.instance.money;

		int numOfWatchvideoNeed = 0;

		// Rounds up: with a price of 1000, 250 gold and, say, 200 gold per video, 750 / 200 gives
		// 3.75, so 4 videos are needed.
		if (goldneed % AdsManager.GoldPerVideo == 0)
		{
			numOfWatchvideoNeed = (int)(goldneed / AdsManager.GoldPerVideo);
		}
		else
			numOfWatchvideoNeed = (int)(goldneed / AdsManager.GoldPerVideo) + 1;

		if (numOfWatchvideoNeed < 1 || numOfWatchvideoNeed > 10)
		{
			if (Note != null)
			{
				Note.SetActive(false);
			}
		}else{
			if(Note!=null){
				Note.SetActive(true);
			}
		}
		if (numOfWatchvideoNeed <= 10 && numOfWatchvideoNeed > 0)
		{
			if (Note != null)
			{
				Note.SetActive(true);
			}
		}
		else
		{
			if (Note != null)
			{
				Note.SetActive(false);
			}
		}
		// This check matters: with 1100 gold and a price of 1000, -100 still rounds up to 1 video,
		// and only this check hides the note then.
		if (Economy.instance.money >= CurrentSelectmap.Prices)
		{
			if (Note != null)
			{
				Note.SetActive(false);
			}
		}
		if(textnumber.gameObject!=null){
			textnumber.text=numOfWatchvideoNeed.ToString();
		}
	}

	private void OnChangeGoldEvent(object obj)
	{
		if(CurrentSelectmap!=null){
			checkcackieu();
		}
	}
    private void OnDestroy()
    {
		this.RemoveEvent(EventID.OnNoteMoneyWatchVideo, OnNoteMoney);
		this.RemoveEvent(EventID.OnChangeGold, OnChangeGoldEvent);
	}

    private void OnNoteMoney(object obj)
    {
    	 CurrentSelectmap = (MapsInfoScriptObjectAble)obj;
		 checkcackieu();
	}
}
