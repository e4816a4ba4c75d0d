namespace SkyForce
{
    /// <summary>
    /// The enemies the level's pool spawns on demand (not from a wave): each value is its index in
    /// the pool's enemy prefabs.
    /// </summary>
    public enum TypeEnemy
    {
        MiniCrab
    }
}
