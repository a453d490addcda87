using UnityEngine;

/// <summary>
/// Rebuilds the IAP list when this shop opens, which needs UIIAPController.instance set first.
/// </summary>
public class UIShopMainGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        UIIAPController.instance.setonStart();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
