namespace SkyForce
{
    /// <summary>
    /// The lobby the main menu opens on: its own, or the guild war's after a war battle.
    /// </summary>
    public enum TypeModeLobby
    {
        None,
        PVPWar
    }
}
