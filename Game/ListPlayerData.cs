/*
 * Asset holding per-ship level data, passive skill costs and evolve upgrade costs, edited in the
 * inspector and read elsewhere.
 */
using Firebase.Analytics;
using Newtonsoft.Json;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using static AchieveFollow;
using static CrossPromotionAds;

[CreateAssetMenu(fileName = "Data Level Players", menuName = "SkyForce/Data Level Players")]
public class ListPlayerData : SerializedScriptableObject
{
    public List<PlayerData> listPlayerData;
    public int levelsEvoleBonus;
    public int indexBonusEvole;

    public MaterialUpgrade materialUpgrade;
    public CoinPassiveSkill coinUpgradePassiveSkill;
    public List<InfoPassiveSkill> infoPassiveSkill;

    [Header("Evole Ship")]
    public List<List<int>> listCoinUpgradeEvole;
    public int coinBonusEvole;
    public List<List<int>> listGearUpgradeEvole;
    public int materialBonusEvole;
    public List<MaterialUpgradeEvolve> listMaterialEvolveRare;

}
