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
        return (SkyForce.GameMode)PlayerPrefs.GetInt("game_mode_select", (int)SkyForce.GameMode.Campaign);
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

    /// <summary>
    /// The ship chosen to fly (a SkyForce.TypeAircraft); 0 until another is chosen.
    /// </summary>

    // The ship chosen to fly (a SkyForce.TypeAircraft)
    public int GetCurrentPlayerSelect()
    {
        return PlayerPrefs.GetInt("player_select", 0);
    }

    /// <summary>
    /// How many weapons (AE) the player holds.
    /// </summary>
    public int numAE
    {
        get { return PlayerPrefs.GetInt("num_ae", 0); }
    }

    // War medals
    public void AddWarMedal(int number)
    {
        PlayerPrefs.SetInt("war_medal", PlayerPrefs.GetInt("war_medal", 0) + number);
    }

    // Coins and the gifts received
    public int GetCoin()
    {
        return PlayerPrefs.GetInt("coin", 0);
    }

    /// <summary>
    /// Adds (or with a negative number spends) coins; where tells what for.
    /// </summary>
    public void AddCoin(int number, string where)
    {
        PlayerPrefs.SetInt("coin", GetCoin() + number);
    }

    /// <summary>
    /// The gifts received, one entry a type with the count received so far.
    /// </summary>
    public System.Collections.Generic.List<DataGiftRecive> GetGifts()
    {
        var json = PlayerPrefs.GetString("gifts", "[]");
        return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<DataGiftRecive>>(json);
    }

    public void ReceiveGift(SkyForce.TypeGift type, int count)
    {
        var gifts = GetGifts();
        var gift = gifts.Find(g => g.type == type);
        if (gift == null)
        {
            gift = new DataGiftRecive { type = type };
            gifts.Add(gift);
        }
        gift.count += count;
        PlayerPrefs.SetString("gifts", Newtonsoft.Json.JsonConvert.SerializeObject(gifts));
    }

    // Chests
    /// <summary>
    /// Free openings left of a chest (a ChestType); SetQuantityFreeOpenChest adds number to them.
    /// </summary>
    public int GetQuantityFreeOpenChest(int typeChest)
    {
        return PlayerPrefs.GetInt("free_open_chest_" + typeChest, 0);
    }

    public void SetQuantityFreeOpenChest(int typeChest, int number)
    {
        PlayerPrefs.SetInt("free_open_chest_" + typeChest, GetQuantityFreeOpenChest(typeChest) + number);
    }

    /// <summary>
    /// Keys gathered towards the special chest.
    /// </summary>
    public int GetNumKeyChest()
    {
        return PlayerPrefs.GetInt("key_chest", 0);
    }

    public void AddKeyChest(int number)
    {
        PlayerPrefs.SetInt("key_chest", GetNumKeyChest() + number);
    }

    // Shop, VIP and sales
    public TypeVip GetTypeVip()
    {
        return (TypeVip)PlayerPrefs.GetInt("type_vip", (int)TypeVip.None);
    }

    public void SetTypeVip(int typeVip)
    {
        PlayerPrefs.SetInt("type_vip", typeVip);
    }

    /// <summary>
    /// The diamonds bought in the shop, which the VIP level is reached by.
    /// </summary>
    public int GetNumberDiamondsBought()
    {
        return PlayerPrefs.GetInt("diamonds_bought", 0);
    }

    public void AddNumberDiamondsBought(int number)
    {
        PlayerPrefs.SetInt("diamonds_bought", GetNumberDiamondsBought() + number);
    }

    // Chat and friends
    private const string KEY_USERNAME = "username";

    /// <summary>
    /// The name the player chats under; a new player gets "Player" and a number, kept from then on.
    /// </summary>
    public string username
    {
        get
        {
            if (!PlayerPrefs.HasKey(KEY_USERNAME))
            {
                PlayerPrefs.SetString(KEY_USERNAME, "Player" + UnityEngine.Random.Range(1000, 10000));
            }
            return PlayerPrefs.GetString(KEY_USERNAME);
        }
    }

    public int GetIdAvatar()
    {
        return PlayerPrefs.GetInt(KEY_AVATAR, 0);
    }

    /// <summary>The wingman chosen to fly beside it (an index of the wingman data).</summary>
    public int GetCurrentSESelect()
    {
        return PlayerPrefs.GetInt("se_select", 0);
    }

    // PvP 1v1:
    public int GetPvpPoint()
    {
        return PlayerPrefs.GetInt("pvp_point", 0);
    }

    /// <summary>The highest reward tier the points fill whole (NONE below the first).</summary>
    public PVPRank GetCurrentRank()
    {
        int point = GetPvpPoint();
        var rank = PVPRank.NONE;
        foreach (var item in ServerConfig.PvpConfig.rewardList)
        {
            if (point < item.pointRequest) break;
            point -= item.pointRequest;
            rank++;
        }
        return rank;
    }

    /// <summary>The highest tier whose gift is claimed (NONE before the first).</summary>
    public PVPRank GetPvpReceivedGiftRank()
    {
        return (PVPRank)PlayerPrefs.GetInt("pvp_received_gift_rank", (int)PVPRank.NONE);
    }

    public PositionSkill GetPositionSkill()
    {
        return (PositionSkill)PlayerPrefs.GetInt("position_skill", (int)PositionSkill.LEFT);
    }

    /// <summary>The player's country code for the PvP flag; "unknown" when not known.</summary>
    public string GetCountryCode()
    {
        return PlayerPrefs.GetString("country_code", "unknown");
    }

    /// <summary>Whether sound effects play; on until the player turns them off.</summary>
    public bool GetOnSoundFX()
    {
        return PlayerPrefs.GetInt("sound_fx", 1) == 1;
    }
}
