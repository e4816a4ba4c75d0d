// Stand-in for the maker's in-app purchase service (AlroRex.Sdk, over Unity Purchasing): no store
// is to be had. The host gives the store's prices by product id (Prices). Billing answers unpaid:
// a purchase succeeds only when a test's own call (SetPaid) has set that product paid, once.
// A new world (EngineHost.Reset) clears the marks. Answers come a moment later, on the engine's
// time, as a store's answer would.
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine.Purchasing;

namespace AlroRex.Sdk.Services.Manager
{
    public class InAppPurchaseManager
    {
        public static readonly InAppPurchaseManager Instance = new InAppPurchaseManager();

        /// <summary>Host: the store's price of each product, by product id.</summary>
        public readonly Dictionary<string, string> Prices = new Dictionary<string, string>();

        private readonly HashSet<string> paid = new HashSet<string>();

        private InAppPurchaseManager()
        {
            // A paid mark never outlives the world it was set in.
            UnityEngine.EngineHost.WorldReset += () => paid.Clear();
        }

        /// <summary>Test only: the next purchase of this product is paid.</summary>
        public void SetPaid(string productId)
        {
            paid.Add(productId);
        }

        /// <summary>The store's metadata of the product; null while the store does not know it.</summary>
        public ProductMetadata GetProductMetadata(string productId)
        {
            string price;
            return Prices.TryGetValue(productId, out price) ? new ProductMetadata(price) : null;
        }

        public void Purchase(string productId, Action<bool> callback)
        {
            Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe(_ => callback(paid.Remove(productId)));
        }
    }
}
