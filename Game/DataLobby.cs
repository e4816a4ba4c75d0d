using System;

/// <summary>
/// The hangar's sprite configs for the weapon, wingman and satellite lists.
/// </summary>
[Serializable]
public class DataLobby
{
    public DataUIAELobbyConfig dataUIAELobby;
    public DataUISELobbyConfig dataUISELobby;
    public DataUISatelliteLobbyConfig dataUISatelliteLobbyConfig;

    // By SkyForce.TypeItemOnlineReward, the minutes online each row needs
    // and its icons; the row backgrounds.
    public System.Collections.Generic.List<int> listTimeRewarded;
    public UnityEngine.Sprite[] listSpriteItemEnableOnlineReward;
    public UnityEngine.Sprite[] listSpriteItemDisableOnlineReward;
    public UnityEngine.Sprite sprBgClaim;
    public UnityEngine.Sprite sprBgClaimed;

    // Chests
    public UIChestData uiChestData;
    public GiftDatabase giftDatabase;

    // The sticker art, in SkyForce.IconChat's order.
    public System.Collections.Generic.List<UnityEngine.Sprite> listIconChat;
}
