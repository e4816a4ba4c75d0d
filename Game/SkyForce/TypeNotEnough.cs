namespace SkyForce
{
    /// <summary>
    /// The resource the not-enough panel tells the player is short.
    /// </summary>
    public enum TypeNotEnough
    {
        Diamond
    }
}
