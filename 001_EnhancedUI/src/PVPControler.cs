using UnityEngine;

/// <summary>
/// The PvP match's entry. Joining a challenge only records the room for now; the start popup joins
/// the open 1v1 room and starts the match in the gameplay scene, and a refused join shows its
/// localized text.
/// </summary>
public class PVPControler : Singleton<PVPControler>
{
    public const string ROOM_1VS1 = "pvp1vs1";

    public string nameRoomChallenge;

    public void LoginAndJoinRoomChallenge(string nameRoom)
    {
        nameRoomChallenge = nameRoom;
        Debug.Log("PvP: joining the challenge room " + nameRoom);
    }

    // PvP 1v1:
    public void ShowLobbyFromMainMenu()
    {
        Debug.Log(LocalizePvp.joining_room);
        var profile = Singleton<GameManager>.Instance.profileUser;
        var me = new PlayerInfo { name = profile.username, countryCode = profile.GetCountryCode() };
        string error;
        var room = ClientRoom.Join(ROOM_1VS1, me, out error);
        if (room == null)
        {
            Debug.Log("PvP: " + error);
            Popup.Instance.Show(LocalizePvp.cannot_join_room, LocalizePvp.cannot_join_room_try_again);
            return;
        }
        Singleton<LoadingManager>.Instance.LoadLevelAsync(2);
    }
}
