/// <summary>
/// The configs the game server gives (here: what the host fills in).
/// </summary>
public static class ServerConfig
{
    public static PVPConfig PvpConfig;
}
