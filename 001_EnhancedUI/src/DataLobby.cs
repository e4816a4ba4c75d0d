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

    // Job 6 (chat): the sticker art, in SkyForce.IconChat's order.
    public System.Collections.Generic.List<UnityEngine.Sprite> listIconChat;
}
