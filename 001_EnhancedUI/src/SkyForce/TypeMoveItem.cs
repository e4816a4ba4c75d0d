namespace SkyForce
{
    /// <summary>
    /// The things a reward animation flies to their icon.
    /// </summary>
    public enum TypeMoveItem
    {
        Coin,
        Diamond,
        Enegry,
        Gas,
        Gear,
        Nut
    }
}
