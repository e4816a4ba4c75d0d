/// <summary>
/// Three lobby menu indices with implicit values, QUEST at 0 through SHOP at 2.
/// </summary>
public enum IndexTypeMenuLobby
{
	QUEST,
	MAIN,
	SHOP
}
