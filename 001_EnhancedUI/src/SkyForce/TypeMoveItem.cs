namespace SkyForce
{
    /// <summary>
    /// The kinds of item icon that fly to the menu's counters when collected.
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
