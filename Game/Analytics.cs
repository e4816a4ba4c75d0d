/// <summary>
/// Where a currency change comes from, as the profile's Add methods are told it.
/// </summary>
public static class Analytics
{
    // Guild war
    public const string WIN = "win";
    public const string PLAY_PVP_WAR = "play_pvp_war";

    public const string TREASURE = "treasure";
}
