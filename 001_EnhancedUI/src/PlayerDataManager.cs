using UnityEngine;

/// <summary>
/// The player's progress, kept through PlayerPrefs.
/// </summary>
public class PlayerDataManager : Singleton<PlayerDataManager>
{
    private const string KEY_LEVEL_REACHED = "level_reached";

    /// <summary>
    /// 1 until the first level is won.
    /// </summary>
    public int GetLevelReached()
    {
        return PlayerPrefs.GetInt(KEY_LEVEL_REACHED, 1);
    }
}
