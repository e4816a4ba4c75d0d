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

    /// <summary>
    /// The weapon's level; 0 until it is unlocked.
    /// </summary>
    public int GetCurrentLevelAE(int idAE)
    {
        return PlayerPrefs.GetInt("level_ae_" + idAE, 0);
    }

    /// <summary>
    /// The wingman's level; 0 until it is unlocked.
    /// </summary>
    public int GetCurrentLevelSE(int idSE)
    {
        return PlayerPrefs.GetInt("level_se_" + idSE, 0);
    }

    /// <summary>
    /// The satellite's level; 0 until it is unlocked.
    /// </summary>
    public int GetCurrentLevelSatellite(int idSatellite)
    {
        return PlayerPrefs.GetInt("level_satellite_" + idSatellite, 0);
    }

    /// <summary>
    /// The level of a satellite skill (by its type); 0 until it is unlocked.
    /// </summary>
    public int GetCurrentLevelSkillSatellite(int typeSkill)
    {
        return PlayerPrefs.GetInt("level_skill_satellite_" + typeSkill, 0);
    }
}
