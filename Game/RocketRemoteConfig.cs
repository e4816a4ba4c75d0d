using System.Collections.Generic;

/// <summary>
/// The game's remote settings by key, as the remote config service last gave them; a key it
/// never gave reads false and 0.
/// </summary>
public static class RocketRemoteConfig
{
    public static readonly Dictionary<string, string> values = new Dictionary<string, string>();

    public static RocketConfigValue GetConfig(string key)
    {
        string value;
        values.TryGetValue(key, out value);
        return new RocketConfigValue(value);
    }
}
