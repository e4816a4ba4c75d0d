namespace SkyForce
{
    /// <summary>
    /// The states of a level: waiting for the tap to start, playing, paused, the countdowns back
    /// into play, the endless level change and the end of the level.
    /// </summary>
    public enum GameState
    {
        Prepare,
        InGame,
        Pause,
        PrepareResume,
        PrepareRevive,
        MiddleChangeLevelEndless,
        Die,
        End
    }
}
