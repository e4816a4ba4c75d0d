using System;

/// <summary>
/// The game's settings from its server.
/// </summary>
public class ServerConfigManager : Singleton<ServerConfigManager>
{
    public ServerGameConfig Config = new ServerGameConfig();
}
