namespace SkyForce
{
    /// <summary>
    /// An item that flies from where it was won to its place on the menu.
    /// </summary>
    public enum TypeMoveItem
    {
        Coin,
        Diamond,
        Enegry,
        Nut,
        Gas,
        Gear
    }
}
