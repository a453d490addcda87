/*
 * Shows the price string passed to setonStart in the TxtPricesMap label.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIFreeTrailPn : MonoBehaviour
{
    public Text TxtPricesMap;

    void Start()
    {
    }

    public void setonStart(string prices)
    {
        TxtPricesMap.text = prices;
    }
}
