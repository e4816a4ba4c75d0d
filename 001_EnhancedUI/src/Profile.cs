using System;
using UnityEngine;

/// <summary>
/// The signed-in user's profile, kept through PlayerPrefs.
/// </summary>
[Serializable]
public class Profile
{
    private const string KEY_AVATAR = "avatar";
    private const string KEY_DIAMOND = "diamond";
    private const string KEY_LEVEL_SELECT = "level_select";
    private const string KEY_ENERGY = "energy";
    private const string KEY_SALE_EVOLVE = "info_sale_evolve";

    public InfoShipEvole infoSaleEvolve = new InfoShipEvole();

    /// <summary>
    /// The avatar chosen from the avatar list.
    /// </summary>
    public void GetAvatar(Action<Sprite> callback)
    {
        var avatars = Singleton<GameManager>.Instance.objectPooler.listAvatar;
        callback(avatars[PlayerPrefs.GetInt(KEY_AVATAR, 0) % avatars.Count]);
    }

    public int GetDiamond()
    {
        return PlayerPrefs.GetInt(KEY_DIAMOND, 0);
    }

    /// <summary>
    /// Adds (or with a negative number spends) diamonds; where tells what for.
    /// </summary>
    public void AddDiamond(int number, string where, bool isShowEffect)
    {
        PlayerPrefs.SetInt(KEY_DIAMOND, GetDiamond() + number);
    }

    /// <summary>
    /// The difficulty chosen for the level (a SkyForce.TypeMode).
    /// </summary>
    /// <summary>
    /// The level chosen to play; 1 until another is chosen.
    /// </summary>
    public int GetCurrentLevelSelect()
    {
        return PlayerPrefs.GetInt(KEY_LEVEL_SELECT, 1);
    }

    public void SetCurrentLevelSelect(int level)
    {
        PlayerPrefs.SetInt(KEY_LEVEL_SELECT, level);
    }

    public int GetCurrentModeSelect()
    {
        return PlayerPrefs.GetInt("mode_select", 0);
    }

    public SkyForce.GameMode GetCurrentGameModeSelect()
    {
        return (SkyForce.GameMode)PlayerPrefs.GetInt("game_mode_select", 0);
    }

    public int GetEnergy()
    {
        return PlayerPrefs.GetInt(KEY_ENERGY, 0);
    }

    public void AddEnergy(int value)
    {
        PlayerPrefs.SetInt(KEY_ENERGY, GetEnergy() + value);
    }

    /// <summary>
    /// The weapon's rarity as evolved; the rarity frame index.
    /// </summary>
    public int GetCurrentRareAE(int idAE)
    {
        return PlayerPrefs.GetInt("rare_ae_" + idAE, 0);
    }

    /// <summary>
    /// The wingman's rarity: the data's until it is evolved.
    /// </summary>
    public SkyForce.TypeRare GetCurrentRareSE(int idSE)
    {
        var rare = Singleton<GameManager>.Instance.listSEData.listSEData[idSE].typeRare;
        return (SkyForce.TypeRare)PlayerPrefs.GetInt("rare_se_" + idSE, (int)rare);
    }

    /// <summary>
    /// The satellite's rarity as a frame index: the data's until it is evolved.
    /// </summary>
    public int GetCurrentRareSatellite(int idSatellite)
    {
        var rare = Singleton<GameManager>.Instance.satelliteData.listDataSatellite[idSatellite].typeRare;
        return PlayerPrefs.GetInt("rare_satellite_" + idSatellite, (int)rare);
    }

    public void SaveInfoSaleEvolve()
    {
        PlayerPrefs.SetString(KEY_SALE_EVOLVE, Newtonsoft.Json.JsonConvert.SerializeObject(infoSaleEvolve));
    }

    // Job 11 (the player's ship): the ship chosen to fly (a SkyForce.TypeAircraft)
    public int GetCurrentPlayerSelect()
    {
        return PlayerPrefs.GetInt("player_select", 0);
    }

    /// <summary>The wingman chosen to fly beside it (an index of the wingman data).</summary>
    public int GetCurrentSESelect()
    {
        return PlayerPrefs.GetInt("se_select", 0);
    }
}
