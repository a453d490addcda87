/*
 * Sells in-game coin packs and an ad-removal item through Unity IAP, and grants their rewards when
 * the store reports a purchase. Start registers the component as a scene-surviving instance and
 * builds the product catalog once. Unity IAP then calls OnInitialized, which stores the controller
 * and extension provider in static fields that every purchase path checks. UI calls reach BuyCoin
 * or a Buy method, and these all funnel into BuyProductID. The store answers asynchronously
 * through ProcessPurchase, which adds money, sets the ad-removal flag and reports the sale to
 * FBManager, or through OnPurchaseFailed, which only logs.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set in Start to the most recently started instance, while the store references are static
    /// and so shared by every instance.
    /// </summary>
    public static Purchaser Instance;
    /// <summary>
    /// Each ID string is the store product identifier passed to AddProduct and matched by exact
    /// ordinal comparison in ProcessPurchase, so it must equal the ID configured in the store.
    /// </summary>
    public static string PRODUCT_1_COIN = "rstickmanflatoutepic1_1.99_15000";

    public static string PRODUCT_2_COIN = "rstickmanflatoutepic2_2.99_55000";

    public static string PRODUCT_5_COIN = "rstickmanflatoutepic3_4.99_100000";

    public static string PRODUCT_10_COIN = "rstickmanflatoutepic4_9.99_300000";

    public static string PRODUCT_20_COIN = "rstickmanflatoutepic5_19.99_650000";

    public static string PRODUCT_FS1_COIN = "rstickmanflatoutepicfs1_1.99_30000";

    public static string PRODUCT_FS2_COIN = "rstickmanflatoutepicfs2_9.99_500000";

    public static string PRODUCT_FS3_COIN = "rstickmanflatoutepicfs3_49.99_3000000";

    public static string PRODUCT_REMOVEADS = "rstickmanremoveads_0.99";


    private static IStoreController m_StoreController; // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    #region MonoBehaviour Method
    private void Start()
    {
        Instance = this;
        // Keeps the listener alive across scene loads, since Unity IAP calls back into this object
        // after a purchase started in any scene.
        DontDestroyOnLoad(gameObject);
        // The controller is static, so a Purchaser started after a successful initialization skips
        // building the catalog again.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }
    #endregion
    #region IAP Initialize Method
    public void InitializePurchasing()
    {
        // Returns early once OnInitialized has run; before that, a second call starts another
        // initialization.
        if (IsInitialized())
        {
            return;
        }

        // Every product must be registered here before Initialize, because BuyProductID can only
        // find IDs that are in this catalog.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        //IAP money
        builder.AddProduct(PRODUCT_1_COIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_2_COIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_5_COIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_10_COIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_20_COIN, ProductType.Consumable);

        //IAP FS
        builder.AddProduct(PRODUCT_FS1_COIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_FS2_COIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_FS3_COIN, ProductType.Consumable);

        //IAP other
        builder.AddProduct(PRODUCT_REMOVEADS, ProductType.NonConsumable);
        // Asynchronous: the result arrives later through OnInitialized or OnInitializeFailed on
        // this listener.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Both references are assigned together in OnInitialized, so they are either both null or
        // both set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    #endregion
    #region  Buy Method
    public void Buy1Coins()
    {
        BuyProductID(PRODUCT_1_COIN);
    }
    public void Buy2Coins()
    {
        BuyProductID(PRODUCT_2_COIN);
    }
    public void Buy5Coins()
    {
        BuyProductID(PRODUCT_5_COIN);
    }
    public void Buy10Coins()
    {
        BuyProductID(PRODUCT_10_COIN);
    }
    public void Buy20Coins()
    {
        BuyProductID(PRODUCT_20_COIN);
    }
    public void BuyFs1()
    {
        BuyProductID(PRODUCT_FS1_COIN);
    }
    public void BuyFs2()
    {
        BuyProductID(PRODUCT_FS2_COIN);
    }
    public void BuyFs3()
    {
        BuyProductID(PRODUCT_FS3_COIN);
    }
    public void BuyRemoveAds()
    {
        BuyProductID(PRODUCT_REMOVEADS);
    }

    /// <summary>
    /// Maps button keys to products by position, not by the number in the key: Buy3 buys the 5 pack
    /// and Buy4 buys the 10 pack. Any unknown key, including null, falls to the default case and
    /// does nothing.
    /// </summary>
    public void BuyCoin(string numCoin)
    {
        switch (numCoin)
        {
            case "Buy1":
                Buy1Coins();
                break;
            case "Buy2":
                Buy2Coins();
                break;
            case "Buy3":
                Buy5Coins();
                break;
            case "Buy4":
                Buy10Coins();
                break;
            case "Buy5":
                Buy20Coins();
                break;
            case "Buy6_FS":
                BuyFs1();
                break;
            case "Buy7_FS":
                BuyFs2();
                break;
            case "Buy8_FS":
                BuyFs3();
                break;
            case "RemoveAds":
                BuyRemoveAds();
                break;
            default: break;
        }
    }
    /// <summary>
    /// Starts a purchase only when the store is initialized and the product exists and is available
    /// on this device's store. Every other case logs and returns, and no callback follows.
    /// </summary>
    private void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {

            // ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    #endregion
    #region Iap Callback
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }
    /// <summary>
    /// Leaves the static references null, so later buy and restore calls log that the store is not
    /// initialized until InitializePurchasing succeeds.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }
    

    /// <summary>
    /// Called by Unity IAP for each new or restored purchase. The checks are separate ifs, but the
    /// IDs all differ, so at most one block runs. The 10 and 20 packs and FS2 and FS3 also set the
    /// ad-removal flag. Returning Complete tells the store the purchase is finished so it is not
    /// delivered again, even when no ID matched.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1_COIN, StringComparison.Ordinal))
        {
            print("purchars :" + 15000);
            // Money goes straight into Economy.instance. The amount and the price passed to
            // FbPostPurcharseIAP are written out by hand in each block and must be kept in step
            // with the store entry.
            Economy.instance.money += 15000;
            PersistentSingleton<FBManager>.Instance.FbPostPurcharseIAP(PRODUCT_1_COIN, 1.99f, "15000");
        }

        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_2_COIN, StringComparison.Ordinal))
        {
            Economy.instance.money += 55000;
            PersistentSingleton<FBManager>.Instance.FbPostPurcharseIAP(PRODUCT_2_COIN, 2.99f, "55000");
        }

        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5_COIN, StringComparison.Ordinal))
        {
            Economy.instance.money += 100000;
            PersistentSingleton<FBManager>.Instance.FbPostPurcharseIAP(PRODUCT_5_COIN, 4.99f, "100000");
        }

        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_10_COIN, StringComparison.Ordinal))
        {
            Economy.instance.money += 300000;
            StorageLocal.instance.SetRemoveAds(true);
            PersistentSingleton<FBManager>.Instance.FbPostPurcharseIAP(PRODUCT_10_COIN, 9.99f, "300000");
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_20_COIN, StringComparison.Ordinal))
        {
            Economy.instance.money += 650000;
            StorageLocal.instance.SetRemoveAds(true);

            PersistentSingleton<FBManager>.Instance.FbPostPurcharseIAP(PRODUCT_20_COIN, 19.99f, "650000");
        }

        #region In APP Reardwarded
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_FS1_COIN, StringComparison.Ordinal))
        {
            Economy.instance.money += 30000;

            // The last argument is a label string, not the amount credited; 30000 is what is added
            // above.
            PersistentSingleton<FBManager>.Instance.FbPostPurcharseIAP(PRODUCT_FS1_COIN, 1.99f, "15000_30000");
        }

        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_FS2_COIN, StringComparison.Ordinal))
        {
            Economy.instance.money += 500000;
            StorageLocal.instance.SetRemoveAds(true);
            PersistentSingleton<FBManager>.Instance.FbPostPurcharseIAP(PRODUCT_FS2_COIN, 9.99f, "300000_500000");
        }

        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_FS3_COIN, StringComparison.Ordinal))
        {
            Economy.instance.money += 3000000;
            StorageLocal.instance.SetRemoveAds(true);
            PersistentSingleton<FBManager>.Instance.FbPostPurcharseIAP(PRODUCT_FS3_COIN, 49.99f, "2000000_3000000");
        }
        #endregion

        //noAds
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_REMOVEADS, StringComparison.Ordinal))
        {
            StorageLocal.instance.SetRemoveAds(true);
            print("no-ads");
            PersistentSingleton<FBManager>.Instance.FbPostPurcharseIAP(PRODUCT_REMOVEADS, 0.99f, "RemoveAds");
        }


        return PurchaseProcessingResult.Complete;
    }
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific ID rather than the general product ID; nothing is granted and no
        // state changes.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
    #endregion
}
