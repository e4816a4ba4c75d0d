/// <summary>
/// Three server kinds: MasterServer at 0, GameServer at 1 and NameServer at 2.
/// </summary>
public enum ServerConnection
{
	MasterServer,
	GameServer,
	NameServer
}
