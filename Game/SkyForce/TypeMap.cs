namespace SkyForce
{
    /// <summary>
    /// The look of a level map; Cloud maps fly above the clouds.
    /// </summary>
    public enum TypeMap
    {
        Sea,
        Cloud
    }
}
