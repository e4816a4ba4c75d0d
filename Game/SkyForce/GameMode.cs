namespace SkyForce
{
    /// <summary>
    /// Which game is played: the campaign levels, endless, the daily boss levels or a guild war.
    /// </summary>
    public enum GameMode
    {
        Campaign,
        Endless,
        Boss,
        PVP_War
    }
}
