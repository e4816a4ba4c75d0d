/// <summary>
/// Where a currency change comes from, as the profile's Add methods are told it.
/// </summary>
public static class Analytics
{
    public const string TREASURE = "treasure";
}
