using UnityEngine;

/// <summary>
/// The PvP match's entry. Joining a challenge only records the room for now: the room join
/// itself comes with the PvP job.
/// </summary>
public class PVPControler : Singleton<PVPControler>
{
    public string nameRoomChallenge;

    public void LoginAndJoinRoomChallenge(string nameRoom)
    {
        nameRoomChallenge = nameRoom;
        Debug.Log("PvP: joining the challenge room " + nameRoom);
    }
}
