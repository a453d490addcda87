using UnityEngine;

/// <summary>
/// The player's gold, kept in PlayerPrefs. Every change is posted as EventID.OnChangeGold.
/// </summary>
public class Economy : SinglentonMonoBehaviour<Economy>
{
    const string MoneyKey = "Money";

    public int money
    {
        get
        {
            return PlayerPrefs.GetInt(MoneyKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(MoneyKey, value);
            this.PostEvent(EventID.OnChangeGold);
        }
    }

    public string GetMoneyFormated()
    {
        return IntToCurrencyString(money);
    }

    public static string IntToCurrencyString(int value, string separator = ",")
    {
        return BtnIAP.IntToCurrencyString(value, separator);
    }
}
