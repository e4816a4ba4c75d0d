using System;

/// <summary>
/// The game's settings from its server.
/// </summary>
public class ServerConfigManager : Singleton<ServerConfigManager>
{
    public ServerGameConfig Config = new ServerGameConfig();
}

[Serializable]
public class ServerGameConfig
{
    public GeneralConfig genaralConfig = new GeneralConfig();
}

/// <summary>spawn: the diamonds each backup costs, by backups already used.</summary>
[Serializable]
public class GeneralConfig
{
    public int[] spawn = new int[0];
}
