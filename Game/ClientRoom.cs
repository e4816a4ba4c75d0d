using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The PvP room this client is in: its name on the match server, the local actor, and the pilots.
/// Joining makes it the current room; leaving ends it.
/// </summary>
public class ClientRoom
{
    private static ClientRoom currentRoom;

    public readonly string name;
    public readonly int actor;
    public PlayerManager PlayerManager = new PlayerManager();
    public bool isOpponentJoined;
    private int position;

    private ClientRoom(string name, int actor)
    {
        this.name = name;
        this.actor = actor;
    }

    public static ClientRoom getCurrentRoom()
    {
        return currentRoom;
    }

    /// <summary>Joins the room as the given pilot; null with the server's error when refused.</summary>
    public static ClientRoom Join(string roomName, PlayerInfo me, out string error)
    {
        int actor = PhotonNetwork.JoinOrCreateRoom(roomName, me.name + "|" + me.countryCode, out error);
        if (actor == 0) return null;
        currentRoom = new ClientRoom(roomName, actor);
        currentRoom.PlayerManager.GetPlayerInfos()[0] = me;
        return currentRoom;
    }

    public void Leave()
    {
        PhotonNetwork.LeaveRoom(name, actor);
        if (currentRoom == this) currentRoom = null;
    }

    public void RaiseEvent(byte code, string content)
    {
        PhotonNetwork.RaiseEvent(name, actor, code, content);
    }

    public void SendView(IPunObservable view)
    {
        PhotonNetwork.SendSerializeView(name, actor, view);
    }

    /// <summary>The opponent's events since the last poll; its joins fill slot 1.</summary>
    public List<System.Tuple<int, byte, string>> Poll(IPunObservable view)
    {
        var events = PhotonNetwork.PollEvents(name, actor, ref position, view);
        foreach (var e in events)
        {
            if (e.Item2 == PhotonNetwork.EvJoin)
            {
                var parts = e.Item3.Split('|');
                var opponent = PlayerManager.GetPlayerInfos()[1];
                opponent.name = parts[0];
                opponent.countryCode = parts.Length > 1 ? parts[1] : "unknown";
                isOpponentJoined = true;
            }
        }
        return events;
    }
}
