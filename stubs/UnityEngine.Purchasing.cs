// Stand-in for Unity IAP (UnityEngine.Purchasing). No store here: it answers unpaid. Only a test's own call of
// UnityPurchasing.SetPaid marks a product paid; nothing in the game or the host calls it.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum PurchaseProcessingResult { Complete }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason reason);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
    }

    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
        public bool hasReceipt { get { return UnityPurchasing.paid.Contains(definition.id); } }
        public override string ToString() { return definition.id; }
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal ProductCollection products = new ProductCollection();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { definition = new ProductDefinition { id = id } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        internal static HashSet<string> paid = new HashSet<string>();

        // For tests only: marks a product paid (or unpaid again).
        public static void SetPaid(string id, bool isPaid)
        {
            if (isPaid) paid.Add(id);
            else paid.Remove(id);
        }

        /// <summary>
        /// Calls OnInitialized at once, inside this call, with null extensions; Unity IAP
        /// initializes asynchronously and calls back later.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            listener.OnInitialized(new Store { listener = listener, products = builder.products }, null);
        }

        class Store : IStoreController
        {
            internal IStoreListener listener;
            public ProductCollection products { get; internal set; }
            /// <summary>
            /// Settles at once with no store: a product marked paid reaches ProcessPurchase and any
            /// other fails as PaymentDeclined, whereas Unity IAP hands the purchase to the platform
            /// store.
            /// </summary>
            public void InitiatePurchase(string productId)
            {
                Product p = products.WithID(productId);
                if (p.hasReceipt) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
                else listener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
