using System;

/// <summary>
/// The settings the game's server gives.
/// </summary>
[Serializable]
public class ServerGameConfig
{
    public GeneralConfig genaralConfig = new GeneralConfig();
}
