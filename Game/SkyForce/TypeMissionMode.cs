namespace SkyForce
{
    /// <summary>
    /// The modes a mission counts: campaign levels, the boss mode and endless.
    /// </summary>
    public enum TypeMissionMode
    {
        Campaign,
        Boss,
        Endless
    }
}
