// Stand-in for Unity Purchasing (UnityEngine.Purchasing): a product's type and the store's
// metadata of it (its price as the store shows it). No store is to be had; the maker's in-app
// purchase stand-in (stubs/AlroRex/InAppPurchase.cs) gives the metadata.
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public class ProductMetadata
    {
        public ProductMetadata(string priceString)
        {
            localizedPriceString = priceString;
        }

        public string localizedPriceString { get; private set; }
    }
}
