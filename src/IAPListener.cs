using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// NEED TO INSTALL: UnityEngine.Purchasing |> Window > Unity IAP > Unity IAP Services > Enable

public class IAPListener : MonoBehaviour, IStoreListener
{
    private static Action<bool> transactionsRestoredCallback;

    void Start()
    {
        // The product id must match the store's configuration. It is the only product registered,
        // so every purchase reaching ProcessPurchase is this one.
        UnityPurchasing.Initialize(this, ConfigurationBuilder.Instance(StandardPurchasingModule.Instance()).AddProduct("remove_ads", ProductType.NonConsumable));
    }

    // Called when the purchase failed
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        if (failureReason == PurchaseFailureReason.PurchasingUnavailable) { }
    }

    // Called when the initialization failed
    public void OnInitializeFailed(InitializationFailureReason error) { }

    // This will be called when Unity IAP has finished initialising
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Call RestoreTransactions to ask the Apple App Store to restore all previously purchased products.
        extensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => { if (result) { } });
    }

    //Listener for when the purchase is successful
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Set flag that remove ads purchase was made
        IAPData.RemoveAdsPurchased = true;
        IAPData.Save();

        // Complete tells Unity IAP the purchase is finished, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }
}
