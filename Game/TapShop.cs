/// <summary>
/// Three shop tabs: COIN at 0, DIAMOND at 1 and PACK at 2.
/// </summary>
public enum TapShop
{
	COIN,
	DIAMOND,
	PACK
}
