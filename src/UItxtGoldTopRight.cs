/*
 * Animates the gold counter toward the balance. Start shows the formatted balance. On each gold
 * change the handler reads the number on screen and works out a step size. It then starts a chain
 * of RunGoldAction coroutines, each moving the display one step and starting the next, until the
 * target is reached.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UItxtGoldTopRight : MonoBehaviour
{
	Text txtGold;

	void Start ()
	{
		txtGold = GetComponent<Text> ();
		txtGold.text = Economy.instance.GetMoneyFormated ();

        this.RegisterListener (EventID.OnChangeGold, OnChangeGoldEvent);
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnChangeGold, OnChangeGoldEvent);

    }

    private void OnChangeGoldEvent(object obj)
    {
         
        txtGold = GetComponent<Text>();
        // Expects the shown text to be an integer with comma separators.
        int goldStore = int.Parse(txtGold.text.Replace(",", string.Empty));
        int goldGet = Economy.instance.money;
        int gap = System.Math.Abs(goldGet - goldStore);
        // The step is 2% of the gap, with a minimum of 1. Going from 1,000 to 6,000 gives steps of
        // 100: 50 steps of 0.02 s, about a second.
        int step = System.Math.Max(1, (int)System.Math.Round(gap * 0.02f));
      
       

            // Runs on the persistent GameManager, so the chain keeps going when this object is
            // disabled. The null check in RunGoldAction handles its destruction.
            PersistentSingleton<GameManager>.Instance.StartCoroutine(RunGoldAction(goldStore, goldGet,goldGet>goldStore,step));
        

    }

    IEnumerator RunGoldAction(int gold,int money,bool isadd,int step)
    {
        // The text goes with its scene; a step that finds it destroyed ends the chain.
        if (txtGold == null)
        {
            yield break;
        }
     if(isadd)
            
            {
                if (money > gold)
                {
                    gold = gold + step;
                    txtGold.gameObject.SetActive(true);
                    txtGold.enabled = true;
                    txtGold.text = Economy.IntToCurrencyString(gold, ",");
                    yield return new WaitForSecondsRealtime(0.02f);
                    PersistentSingleton<GameManager>.Instance.StartCoroutine(RunGoldAction(gold, money, true, step));
                }
                else
            
                {
                    // Also ends an overshoot: with a gap of 5050 and a step of 101, the last step
                    // shows 6,050, and this branch then writes the exact balance.
                    txtGold.text = Economy.instance.GetMoneyFormated();


                    yield return null;

               }
             }
      
            else
            {
                if (money < gold)
                {
                    gold = gold - step;
                    txtGold.gameObject.SetActive(true);
                    txtGold.enabled = true;
                    txtGold.text = Economy.IntToCurrencyString(gold, ",");
                   
                    yield return new WaitForSecondsRealtime(0.02f);
                    PersistentSingleton<GameManager>.Instance.StartCoroutine(RunGoldAction(gold, money, false, step));
                }
                else
                {
                    txtGold.text = Economy.instance.GetMoneyFormated();
           
                    yield return null;
            }
        }
        
    }
}
