// Stand-in for the app store's billing (UnityEngine.Purchasing), which is not rebuilt: it takes no
// payment. Every purchase answers failed (not paid) and a restore finds nothing. Only a test's own
// call, StoreStandIn.AnswerPaid, switches it to answer paid. Not the billing library's code: only
// what InAppPurchases calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum PurchaseProcessingResult { Complete }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class Product
    {
        public ProductDefinition definition;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IStoreController { void InitiatePurchase(string productId); }
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly Dictionary<string, ProductDefinition> products = new Dictionary<string, ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products[id] = new ProductDefinition { id = id, type = type };
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StoreStandIn store = new StoreStandIn { listener = listener, products = builder.products };
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The store that answers: unpaid, unless a test has set AnswerPaid.</summary>
    public class StoreStandIn : IStoreController, IExtensionProvider, IAppleExtensions
    {
        /// <summary>Set only by a test's own call: then purchases are paid and restore returns them.</summary>
        public static bool AnswerPaid;
        static readonly List<string> owned = new List<string>();

        internal IStoreListener listener;
        internal Dictionary<string, ProductDefinition> products;

        public void InitiatePurchase(string productId)
        {
            Product product = new Product { definition = products[productId] };
            if (!AnswerPaid) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
            if (product.definition.type == ProductType.NonConsumable) owned.Add(productId);
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

        public void RestoreTransactions(Action<bool> callback)
        {
            if (AnswerPaid)
                foreach (string id in owned.ToArray())
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = new Product { definition = products[id] } });
            callback(true);
        }
    }
}
