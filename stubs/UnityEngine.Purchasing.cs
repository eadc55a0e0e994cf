// Stand-in for the Unity IAP store and billing service (UnityEngine.Purchasing). Nothing is sold:
// every purchase is answered unpaid, unless a test's own call to PayNextPurchase lets the next one
// through. Prices come from SetPrice and are 0 with no currency until a test sets them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId => id;
    }

    public class ProductMetadata
    {
        public decimal localizedPrice { get; internal set; }
        public string isoCurrencyCode { get; internal set; } = "";
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();

        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            ids.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static readonly Dictionary<string, ProductMetadata> catalog = new Dictionary<string, ProductMetadata>();
        static bool paid;

        /// <summary>Hands the listener a store holding the builder's products.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store { listener = listener };
            store.products.all = builder.ids.Select(id => new Product { definition = new ProductDefinition { id = id }, metadata = Metadata(id) }).ToList();
            listener.OnInitialized(store, new Extensions());
        }

        /// <summary>The store's price of a product, as the shop would list it.</summary>
        public static void SetPrice(string id, decimal price, string currency)
        {
            Metadata(id).localizedPrice = price;
            Metadata(id).isoCurrencyCode = currency;
        }

        /// <summary>A test's own call: the next purchase is paid.</summary>
        public static void PayNextPurchase() => paid = true;

        static ProductMetadata Metadata(string id)
        {
            if (!catalog.ContainsKey(id))
            {
                catalog[id] = new ProductMetadata();
            }
            return catalog[id];
        }

        class Store : IStoreController
        {
            public IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();

            public void InitiatePurchase(Product product)
            {
                if (!paid)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                paid = false;
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
        }

        class Extensions : IExtensionProvider
        {
        }
    }
}
