/// <summary>
/// The in-app packs of the shop, each a key of the IAP config's packages and of the store prices.
/// </summary>
public enum IdPackIap
{
    Diamonds1,
    Diamonds2,
    Diamonds3,
    Premium
}
