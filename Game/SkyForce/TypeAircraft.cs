namespace SkyForce
{
    /// <summary>
    /// The player's ships; the value indexes the ship lists (data, sprites, lobby previews).
    /// </summary>
    public enum TypeAircraft : byte
    {
        Eagle = 0,
        Lark = 1,
        Dragonfly = 2,
        H370 = 3,
        HawkT2 = 4,
        Swallow = 5,
        TR15 = 6,
        Parrot = 7,
        Thunder = 8
    }
}
