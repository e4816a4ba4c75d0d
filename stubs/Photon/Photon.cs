// Stand-in for Photon PUN, the game's match server. There is no outside server: a room is a file in
// Directory, so two players on this machine (two Play processes, or two players in one test) that
// join the same room meet there. A room holds two players; each line is one player's event
// (a join, a leave, a raised event, or a serialized view the PhotonStream carries), read in order by
// the other. With Offline set the server refuses every join.
using System;
using System.Collections.Generic;
using System.IO;

public class PhotonStream
{
    readonly List<object> data;
    int read;

    public PhotonStream(bool write, List<object> data) { IsWriting = write; this.data = data ?? new List<object>(); }

    public bool IsWriting { get; private set; }
    public List<object> Data { get { return data; } }
    public void SendNext(object value) { data.Add(value); }
    public object ReceiveNext() { return data[read++]; }
}

public struct PhotonMessageInfo
{
    public int SenderActor;
}

public static class PhotonNetwork
{
    public const byte EvJoin = 255, EvLeave = 254, EvSerialize = 201;

    /// <summary>Host: the folder the rooms are kept in.</summary>
    public static string Directory = Path.Combine(Path.GetTempPath(), "SkyForcePvp");
    /// <summary>Host: the server refuses every join.</summary>
    public static bool Offline;

    static string PathOf(string room)
    {
        System.IO.Directory.CreateDirectory(Directory);
        return Path.Combine(Directory, room + ".room");
    }

    static IEnumerable<string[]> Lines(string room)
    {
        var path = PathOf(room);
        if (!File.Exists(path)) yield break;
        string text = Turn(() => { using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) return new StreamReader(s).ReadToEnd(); });
        // A line another process is still writing is left for the next read.
        foreach (var line in text.Substring(0, text.LastIndexOf('\n') + 1).Split('\n'))
            if (line.Length > 0) yield return line.Split('\t');
    }

    /// <summary>The actors in the room now (joined and not left).</summary>
    public static List<int> Actors(string room)
    {
        var actors = new List<int>();
        foreach (var l in Lines(room))
        {
            if (l[1] == EvJoin.ToString()) actors.Add(int.Parse(l[0]));
            else if (l[1] == EvLeave.ToString()) actors.Remove(int.Parse(l[0]));
        }
        return actors;
    }

    /// <summary>Joins (or creates) the room; gives the local actor number, or 0 when refused.</summary>
    public static int JoinOrCreateRoom(string room, string playerData, out string error)
    {
        error = null;
        if (Offline) { error = "DisconnectByServer"; return 0; }
        var actors = Actors(room);
        if (actors.Count >= 2) { error = "GameFull"; return 0; }
        int actor = 1;
        foreach (var l in Lines(room)) actor = Math.Max(actor, int.Parse(l[0]) + 1);
        RaiseEvent(room, actor, EvJoin, playerData);
        return actor;
    }

    public static void LeaveRoom(string room, int actor) { RaiseEvent(room, actor, EvLeave, ""); }

    public static void RaiseEvent(string room, int actor, byte code, string content)
    {
        var line = actor + "\t" + code + "\t" + Uri.EscapeDataString(content) + "\n";
        Turn(() => { using (var w = new StreamWriter(new FileStream(PathOf(room), FileMode.Append, FileAccess.Write, FileShare.None))) w.Write(line); return 0; });
    }

    /// <summary>Two processes' appends and reads of one room take turns: while one holds the file the other waits.</summary>
    static T Turn<T>(Func<T> io)
    {
        while (true)
        {
            try { return io(); }
            catch (IOException) { System.Threading.Thread.Sleep(1); }
        }
    }

    /// <summary>Sends what the observable writes to its stream now.</summary>
    public static void SendSerializeView(string room, int actor, IPunObservable view)
    {
        var stream = new PhotonStream(true, null);
        view.OnPhotonSerializeView(stream, new PhotonMessageInfo { SenderActor = actor });
        RaiseEvent(room, actor, EvSerialize, string.Join("|", stream.Data.ConvertAll(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture))));
    }

    /// <summary>The events of other actors from line position on (which moves past them), as
    /// (actor, code, content); serialized views are read into view instead, as strings.</summary>
    public static List<Tuple<int, byte, string>> PollEvents(string room, int actor, ref int position, IPunObservable view)
    {
        var result = new List<Tuple<int, byte, string>>();
        int i = 0;
        foreach (var l in Lines(room))
        {
            if (i++ < position) continue;
            position = i;
            int sender = int.Parse(l[0]);
            if (sender == actor) continue;
            byte code = byte.Parse(l[1]);
            string content = Uri.UnescapeDataString(l[2]);
            if (code == EvSerialize && view != null)
            {
                var values = new List<object>(content.Split('|'));
                view.OnPhotonSerializeView(new PhotonStream(false, values), new PhotonMessageInfo { SenderActor = sender });
            }
            else result.Add(Tuple.Create(sender, code, content));
        }
        return result;
    }
}
