/// <summary>
/// Five bottom tabs numbered 0 to 4, with RANKING first and SHOP last.
/// </summary>
public enum TABBOTTOM
{
	RANKING,
	EVENT,
	AIRCRAFT,
	QUEST,
	SHOP
}
