/*
 * Supplies a display price for a store product, falling back to a default string until Unity IAP
 * product metadata is assigned.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class InfoPrice
{
    [SerializeField]
    private string priceDefault = "?";
    public ProductMetadata metadata { get; set; }
    public string localizedPrice
    {
        get
        {
            if (metadata == null)
            {
                return priceDefault;
            }
            return metadata.localizedPriceString;
        }
    }
}
