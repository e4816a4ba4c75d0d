using UnityEngine;

/// <summary>
/// The PvP match's entry. A challenge's sender and the player who accepts it join the room its
/// message names, the start popup the open 1v1 room; either starts the match in the gameplay scene,
/// and a refused join shows its localized text.
/// </summary>
public class PVPControler : Singleton<PVPControler>
{
    public const string ROOM_1VS1 = "pvp1vs1";

    public void LoginAndJoinRoomChallenge(string nameRoom)
    {
        ShowLobbyFromMainMenu(nameRoom);
    }

    // PvP 1v1:
    public void ShowLobbyFromMainMenu(string nameRoom = ROOM_1VS1)
    {
        Debug.Log(LocalizePvp.joining_room);
        var profile = Singleton<GameManager>.Instance.profileUser;
        var me = new PlayerInfo { name = profile.username, countryCode = profile.GetCountryCode() };
        string error;
        var room = ClientRoom.Join(nameRoom, me, out error);
        if (room == null)
        {
            Debug.Log("PvP: " + error);
            Popup.Instance.Show(LocalizePvp.cannot_join_room, LocalizePvp.cannot_join_room_try_again);
            return;
        }
        Singleton<LoadingManager>.Instance.LoadLevelAsync(2);
    }
}
