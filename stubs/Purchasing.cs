// Stand-in for Unity IAP's billing service: there is no store here, and it always answers unpaid.
// A purchase fails and a restore restores nothing; only a test's own call (paidProductId) may make it answer paid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        NonConsumable
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable
    }

    public enum InitializationFailureReason
    {
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public class Product
    {
    }

    public class PurchaseEventArgs
    {
    }

    public interface IStoreController
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> productIds = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            productIds.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        internal static string paidProductId; // set by tests alone

        internal static bool IsPaid(string productId)
        {
            return paidProductId != null && productId == paidProductId;
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store(listener, builder.productIds);
            // Calls OnInitialized at once, with one object as both controller and extensions,
            // unlike Unity IAP, whose initialisation answers later, after reaching the store.
            listener.OnInitialized(store, store);
        }
    }

    internal class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        private readonly IStoreListener listener;
        private readonly List<string> productIds;

        public Store(IStoreListener listener, List<string> productIds)
        {
            this.listener = listener;
            this.productIds = productIds;
        }

        public T GetExtension<T>()
        {
            return (T)(object)this;
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            if (productIds.Exists(UnityPurchasing.IsPaid))
            {
                listener.ProcessPurchase(new PurchaseEventArgs());
            }
            callback(true);
        }
    }

    // A button that buys one product when it is pressed
    public class IAPButton : MonoBehaviour
    {
        public string productId;
        public Action<Product> onPurchaseCompleted;
        public Action<Product, PurchaseFailureReason> onPurchaseFailed;

        void OnMouseDown()
        {
            // This stub's button buys on OnMouseDown and answers at once from paidProductId; Unity
            // IAP's button starts a purchase through the store when its UI button is clicked.
            if (UnityPurchasing.IsPaid(productId))
            {
                onPurchaseCompleted?.Invoke(new Product());
            }
            else
            {
                onPurchaseFailed?.Invoke(new Product(), PurchaseFailureReason.PurchasingUnavailable);
            }
        }
    }
}
