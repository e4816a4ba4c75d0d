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

    public void SetLevelReached(int level)
    {
        PlayerPrefs.SetInt(KEY_LEVEL_REACHED, level);
    }

    /// <summary>
    /// A boss level's state in the boss mode: -1 closed for today, 0 open, 1 beaten today.
    /// </summary>
    public int GetLevelBoss(int id)
    {
        return PlayerPrefs.GetInt("level_boss_" + id, -1);
    }

    public void SetLevelBoss(int id, int value)
    {
        PlayerPrefs.SetInt("level_boss_" + id, value);
    }

    /// <summary>
    /// The time the boss mode last opened its bosses for a day; empty before the first.
    /// </summary>
    public string GetTimeLoginModeBoss()
    {
        return PlayerPrefs.GetString("time_login_mode_boss", "");
    }

    public void SetTimeLoginModeBoss(string time)
    {
        PlayerPrefs.SetString("time_login_mode_boss", time);
    }

    public void SetCoefficientHpEndless(int coefficient)
    {
        PlayerPrefs.SetInt("coefficient_hp_endless", coefficient);
    }

    public void SetNumberBackupEndless(int number)
    {
        PlayerPrefs.SetInt("number_backup_endless", number);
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

    // Tutorial
    /// <summary>
    /// A tutorial step's state (a StageTut); 0 until the step is started.
    /// </summary>
    public int GetStateTutorial(int idStep)
    {
        return PlayerPrefs.GetInt("state_tutorial_" + idStep, 0);
    }

    public void SaveStateTutorial(int idStep, int state)
    {
        PlayerPrefs.SetInt("state_tutorial_" + idStep, state);
    }

    // The best score of each game mode
    public int GetBestScore(byte gameMode)
    {
        return PlayerPrefs.GetInt("best_score_" + gameMode, 0);
    }

    public void SaveBestScore(byte gameMode, int score)
    {
        PlayerPrefs.SetInt("best_score_" + gameMode, score);
    }

    /// <summary>
    /// Whether the online reward row (a SkyForce.TypeItemOnlineReward) has been claimed.
    /// </summary>
    public bool GetClaimedOnlineReward(byte type)
    {
        return PlayerPrefs.GetInt("claimed_online_reward_" + type, 0) == 1;
    }

    public void SaveClaimedOnlineReward(byte type, bool isClaimed)
    {
        PlayerPrefs.SetInt("claimed_online_reward_" + type, isClaimed ? 1 : 0);
    }

    // Chests
    /// <summary>
    /// When the one-chest video (or VIP) opening was last used; empty before the first.
    /// </summary>
    public string GetTimeShowVideoOpenChestRare()
    {
        return PlayerPrefs.GetString("time_video_open_chest_rare", "");
    }

    public void SaveTimeShowVideoOpenChestRare(string time)
    {
        PlayerPrefs.SetString("time_video_open_chest_rare", time);
    }

    // The coupons owned towards unlocking an item in PvP.
    public int GetNumberCouponOwendAEPvP(int id)
    {
        return PlayerPrefs.GetInt("coupon_ae_pvp_" + id, 0);
    }

    public int GetNumberCouponOwendSEPvP(int id)
    {
        return PlayerPrefs.GetInt("coupon_se_pvp_" + id, 0);
    }

    public int GetNumberCouponOwendSatellitePvP(int id)
    {
        return PlayerPrefs.GetInt("coupon_satellite_pvp_" + id, 0);
    }
}
