namespace SkyForce
{
    /// <summary>
    /// How a wave moves: along its path, changing to the next path of the level at its end.
    /// </summary>
    public enum TypeMove
    {
        FollowPath
    }
}
