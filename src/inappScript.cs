/*
 * Registers the consumable ids and the no-ads id with Unity IAP on Start, keeps the store
 * controller once OnInitialized arrives and starts purchases through it. Each buy sends an
 * add-to-cart stat before asking the store, and a request made before initialization is only
 * logged. The store's answer comes back to ProcessPurchase or OnPurchaseFailed, which both split
 * on the product id: the no-ads id goes one way and any other id goes to the starter-pack calls.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store: the starter pack is a consumable and "no ads" a non-consumable.
/// </summary>
public class inappScript : MonoBehaviour, IStoreListener
{
    public gameScript gs;
    public StatManager _StatManager;

    public string[] consumableProducts = { "starterpack" };
    public string noAdsProduct = "noads";

    IStoreController controller;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string product in consumableProducts)
        {
            builder.AddProduct(product, ProductType.Consumable);
        }
        builder.AddProduct(noAdsProduct, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyConsumable(int id)
    {
        _StatManager.AddToCartStatStarter();
        // id indexes consumableProducts, so with the default list only 0 is in range; the
        // add-to-cart stat is sent before the index is read.
        BuyProductID(consumableProducts[id]);
    }

    public void BuyNoAds()
    {
        _StatManager.AddToCartStatNoAds();
        BuyProductID(noAdsProduct);
    }

    void BuyProductID(string productId)
    {
        if (controller == null)
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            return;
        }
        controller.InitiatePurchase(productId);
    }

    public void OnInitialized(IStoreController storeController, IExtensionProvider extensions)
    {
        controller = storeController;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (args.purchasedProduct.definition.id == noAdsProduct)
        {
            AppodealScript.buyNoAds();
            _StatManager.SendPurchaseSuccess();
        }
        else
        {
            gs.SetStarter();
            _StatManager.SendStarterPackPurchase();
        }
        // Complete tells Unity IAP the product has been delivered, so the purchase is not handed
        // to ProcessPurchase again on a later start.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
        if (product.definition.id == noAdsProduct)
        {
            _StatManager.SendPurchaseFailed();
        }
        else
        {
            _StatManager.SendStarterPackPurchaseFailed();
        }
    }
}
