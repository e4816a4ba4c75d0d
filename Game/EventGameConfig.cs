/*
 * Defines the event settings as an inspector-editable asset made from the asset menu. The config
 * holds a list of EventGameData, one entry per event, and each entry groups its rewards, its
 * exchange offers, its conversion rates and its banner and icon sprites. An exchange offer pairs
 * one ItemExchange result with a list of RequireExchange costs and a cap on how many times it may
 * be taken.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using SkyForce;
[CreateAssetMenu(fileName = "EventGameConfig", menuName = "SkyForce/Event Game Config")]
public class EventGameConfig : SerializedScriptableObject
{
    [Header("Danh sách các Event có trong game")]
    public List<EventGameData> lstEventInGame;
}
[System.Serializable]
public class EventGameData
{
    [Header("Kiểu của event")]
    public TypeEventGame typeEvent;
    [Header("Các phần thưởng nhận được sau khi đánh event")]
    public List<RewardEventGame> rewards;
    [Header("Các gợi ý đổi thưởng")]
    public List<ExchangeRewardData> exChanges;
    [Header("Tỷ giá chuyển đổi item lấy vật phẩm Event")]
    public List<ExchangeRate> exchangeRate;
    [Header("Banner Event")]
    public Sprite bannerEvent;
    [Header("Banner Event Disable")]
    public Sprite bannerEventDisable;
    [Header("Icon vật phẩm kiếm được")]
    public Sprite iconItemReward;
}
public class RewardEventGame
{
    public TypeRewardEventGame typeReward;
    public int numReward;
}
[System.Serializable]
public class ExchangeRewardData
{
    [Header("Item đổi được")]
    public ItemExchange itemsExchange;
    [Header("Danh sách các yêu cầu")]
    public List<RequireExchange> requires;
    [Header("Số lượng lần đổi tối đa")]
    public int maxTurnExchange;
}
[System.Serializable]
public class ExchangeRate
{
    [Header("Vật đem đi đổi")]
    public TypeItemResultExchange objsChange;
    [Header("Vật nhận được")]
    public TypeRewardEventGame objsResult;
    /// <summary>
    /// Both rates default to 1 for an entry created fresh, until edited.
    /// </summary>
    public int rateObjsChange = 1;
    public int rateobjsResult = 1;

}
[System.Serializable]
public class RequireExchange
{
    public TypeRewardEventGame typeRequire;
    public int numRequire;
}
[System.Serializable]
public class ItemExchange
{
    public string name;
    public TypeItemResultExchange typeItemsExchange;
    public int numReturn;
    public bool isFragShip;
}
