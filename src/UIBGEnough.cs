/*
 * Not-enough-money panel: OpenShop swaps it for the purchase panel, and WatchVideo only prints.
 */
using UnityEngine;
public class UIBGEnough : MonoBehaviour
{
    public void OpenShop()
    {
        print("Open Shop");
        UIBGSelect.Instance.SetBGNotEnough(false);
        UIBGSelect.Instance.SetppIAP(true);
    }
    public void WatchVideo()
    {
        print("watch video");
    }

}
