/// <summary>
/// Byte-backed lobby kinds: Default is 0, SqlLobby is 2 and AsyncRandomLobby follows at 3, so no
/// member is 1.
/// </summary>
public enum LobbyType : byte
{
	Default,
	SqlLobby = 2,
	AsyncRandomLobby
}
