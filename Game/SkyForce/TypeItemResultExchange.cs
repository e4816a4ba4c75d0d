namespace SkyForce
{
    /// <summary>
    /// An item a game event's exchange takes or gives.
    /// </summary>
    public enum TypeItemResultExchange
    {
        Coin,
        Diamond,
        FragShip
    }
}
