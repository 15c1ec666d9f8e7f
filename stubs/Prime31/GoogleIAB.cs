// Stand-in for Prime31's Google in-app billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo): no store is reachable here, so it answers unpaid. init answers that billing is
// supported, a query answers a store where nothing is bought, and a purchase fails as the store
// reports a purchase the user did not complete (response 1). Only a test's own call
// (GoogleIAB.AnswerPaid = true) makes a purchase go through.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
        public string originalJson;
        public string signature;
    }

    public class GoogleSkuInfo
    {
        public string productId;
        public string price;
    }

    public static class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported() => billingSupportedEvent?.Invoke();
        internal static void QueryInventorySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) => queryInventorySucceededEvent?.Invoke(p, s);
        internal static void PurchaseSucceeded(GooglePurchase p) => purchaseSucceededEvent?.Invoke(p);
        internal static void PurchaseFailed(string error, int response) => purchaseFailedEvent?.Invoke(error, response);
        internal static void ConsumeSucceeded(GooglePurchase p) => consumePurchaseSucceededEvent?.Invoke(p);
        internal static void ConsumeFailed(string error) => consumePurchaseFailedEvent?.Invoke(error);
    }

    public static class GoogleIAB
    {
        /// <summary>Set by a test only: purchases then go through. Off, a purchase fails unpaid.</summary>
        public static bool AnswerPaid;

        // What the store holds as bought and not yet consumed.
        static readonly List<GooglePurchase> sOwned = new List<GooglePurchase>();

        public static void init(string publicKey)
        {
            GoogleIABManager.BillingSupported();
        }

        public static void queryInventory(string[] skus)
        {
            // No product is listed here, so no sku info; the purchases are those still unconsumed.
            GoogleIABManager.QueryInventorySucceeded(new List<GooglePurchase>(sOwned), new List<GoogleSkuInfo>());
        }

        public static void purchaseProduct(string sku)
        {
            if (!AnswerPaid)
            {
                GoogleIABManager.PurchaseFailed("User canceled. (response: 1:User Canceled)", 1);
                return;
            }
            var aPurchase = new GooglePurchase { productId = sku, signature = string.Empty };
            aPurchase.originalJson = JsonConvert.SerializeObject(new { productId = sku, purchaseState = 0 });
            sOwned.Add(aPurchase);
            GoogleIABManager.PurchaseSucceeded(aPurchase);
        }

        public static void consumeProduct(string sku)
        {
            var aPurchase = sOwned.Find(p => p.productId == sku);
            if (aPurchase == null)
            {
                GoogleIABManager.ConsumeFailed("Item not owned. (response: 8:Item not owned)");
                return;
            }
            sOwned.Remove(aPurchase);
            GoogleIABManager.ConsumeSucceeded(aPurchase);
        }
    }
}
