namespace SkyForce
{
    /// <summary>
    /// The difficulty chosen for a level, stored as a byte.
    /// </summary>
    public enum TypeMode : byte
    {
        Normal,
        Hard,
        Hell
    }
}
