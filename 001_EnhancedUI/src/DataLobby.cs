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

    // Chests (job 3)
    public UIChestData uiChestData;
    public GiftDatabase giftDatabase;
}
