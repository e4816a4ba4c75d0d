namespace SkyForce
{
    /// <summary>
    /// The online reward rows in order: each indexes the lobby's times and sprites and the online
    /// reward pack's list.
    /// </summary>
    public enum TypeItemOnlineReward
    {
        Nut,
        Gas,
        Gear,
        Coin,
        Diamond
    }
}
