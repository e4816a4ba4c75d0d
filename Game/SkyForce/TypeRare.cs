namespace SkyForce
{
    /// <summary>
    /// Rarity of a ship, wingman, weapon or satellite; the value indexes the rarity frames.
    /// </summary>
    public enum TypeRare : byte
    {
        C = 0,
        B = 1,
        A = 2,
        S = 3,
        SS = 4
    }
}
