namespace SkyForce
{
    /// <summary>
    /// What a gift or reward entry gives: coins, war medals, or (from 11) a device item.
    /// </summary>
    public enum TypeGift
    {
        Coin = 0,
        PvP_War = 1,
        HackT2 = 11
    }
}
