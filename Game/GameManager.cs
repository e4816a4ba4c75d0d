using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game-wide state kept across scenes: the scene asked for, the sync flags, the close stack
/// that Back runs, and the shared controllers.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public bool isNoBack;
    public bool isSyncFirstLogin = true;
    public bool isSyncData;
    public bool isInitNewData;
    public bool isClickOnlineReward;
    public Stack<Action> m_objectCloseStack = new Stack<Action>();
    public FacebookController facebookController;
    public Profile profileUser = new Profile();
    public ObjectPooler objectPooler;
    public Transform tranSideLeft;
    public Transform tranSideRight;
    public Transform tranSideTop;
    public Transform tranSideBottom;
    public DataUI dataUI;
    public DataPlayer dataPlayer;
    public ListPlayerData dataLevelPlayer;
    public ListSEData listSEData;
    public ListSatelliteData satelliteData;
    public EndlessModeController endlessModeController = new EndlessModeController();

    private int currentScene;

    public void SetCurrentScene(int level)
    {
        currentScene = level;
    }

    public int GetCurrentScene()
    {
        return currentScene;
    }

    public void PopStack()
    {
        if (m_objectCloseStack.Count > 0)
        {
            m_objectCloseStack.Pop();
        }
    }

    // The enemies' shared tuning.
    public EnemyConfig enemyConfig = new EnemyConfig();

    // The lobby the main menu opens on, and the rate prompt's flag
    public SkyForce.TypeModeLobby typeModeLobby;
    public bool isShowRateGame;

    // Shop, VIP and sales
    public IapConfig iapConfig;
    public IapController iapController;
    public DataVip dataVip;

    /// <summary>
    /// Gives each pack the store's metadata for its price; a pack the store does not know shows
    /// the default price.
    /// </summary>
    public void SetupShopIAPNew()
    {
        foreach (var pack in iapConfig.dictInfoPackage)
        {
            InfoPrice price;
            if (!iapController.dictInfoPricePack.TryGetValue(pack.Key, out price))
            {
                price = new InfoPrice();
                iapController.dictInfoPricePack[pack.Key] = price;
            }
            price.metadata = AlroRex.Sdk.Services.Manager.InAppPurchaseManager.Instance.GetProductMetadata(pack.Value.product.productId);
        }
    }

    // The passive skills' data
    public InfoPassiveSkill GetInfoPassiveSkill(SkyForce.TypeSkillPassive type)
    {
        return dataLevelPlayer.infoPassiveSkill.Find(info => info.typeSkillPassive == type);
    }

    // PvP 1v1:
    public ListAEData listAEData;
}
