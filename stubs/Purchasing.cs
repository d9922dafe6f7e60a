// Stand-in for Unity IAP (UnityEngine.Purchasing), only what ManagerInAppAndroid calls. There is no
// app store here: the store answers every purchase unpaid (PaymentDeclined). Only a test's own call
// to Store.PayNextPurchaseForTest makes the next purchase go through.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public sealed class ProductDefinition
    {
        public ProductDefinition(string id) { this.id = id; }
        public string id { get; }
    }

    public sealed class Product
    {
        internal Product(string id) { definition = new ProductDefinition(id); }
        public ProductDefinition definition { get; }
    }

    public sealed class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public interface IPurchasingModule { }

    public sealed class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public sealed class ConfigurationBuilder
    {
        internal readonly List<string> products = new List<string>();
        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products);
            // OnInitialized runs synchronously inside Initialize here, so storeController is set
            // before Start returns; Unity IAP reports initialization later, asynchronously.
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The stand-in store: it knows the products the game registered.</summary>
    public sealed class Store : IStoreController, IExtensionProvider
    {
        private static bool payNext;
        private readonly IStoreListener listener;
        private readonly List<string> products;

        internal Store(IStoreListener listener, List<string> products)
        {
            this.listener = listener;
            this.products = products;
        }

        /// <summary>For tests only: the next purchase is paid.</summary>
        public static void PayNextPurchaseForTest() => payNext = true;

        public void InitiatePurchase(string productId)
        {
            var product = new Product(productId);
            bool paid = payNext && products.Contains(productId);
            payNext = false;
            // The listener's result is dropped here; Unity IAP keeps a purchase pending and
            // delivers it again later unless ProcessPurchase returns Complete.
            if (paid) listener.ProcessPurchase(new PurchaseEventArgs(product));
            else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }
    }
}
