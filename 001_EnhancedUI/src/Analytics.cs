/// <summary>
/// Where coins and diamonds come from or go, as told to the analytics with each change.
/// </summary>
public static class Analytics
{
    // Job 8 (guild war)
    public const string WIN = "win";
    public const string PLAY_PVP_WAR = "play_pvp_war";
}
