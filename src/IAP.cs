using UnityEngine;
using UnityEngine.Purchasing;

/// NEED TO INSTALL: UnityEngine.Purchasing |> Window > Unity IAP > Unity IAP Services > Enable

[AddComponentMenu("")]
public class IAP : MonoBehaviour
{
    // Invoked via a callback attached to IAPListener.
    // This callback is attached using the IAPButton.onPurchaseCompleted event.
    public void RemoveAdsPurchased()
    {
        // Saved at once so the flag survives a restart; GlueController reads it back through
        // IAPData.Load.
        IAPData.RemoveAdsPurchased = true;
        IAPData.Save();
        Debug.Log("Remove ads purchased!");
    }

    // Invoked via a callback attached to IAPListener
    // This callback is attached using the IAPButton.onPurchaseFailed event.
    public void RemoveAdsFailed()
    {
        Debug.Log("Remove ads failed!");
    }
}
