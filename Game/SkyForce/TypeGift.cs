namespace SkyForce
{
    /// <summary>
    /// What a gift or a reward pack gives. Coin, Diamond and Energy go to the profile's own
    /// counts; the others are kept as gifts received, counted by type. The value indexes the
    /// pooler's gift sprites.
    /// </summary>
    public enum TypeGift
    {
        Coin,
        Diamond,
        Energy,
        Nut,
        Gas,
        Gear,
        PvP_War,
        HackT2 = 11
    }
}
