/*
 * Ranking categories COINS through PVP valued 0 to 4, with NONE pinned at 99.
 */
#region TypeRank

public enum TypeRank
{
	COINS,
	DIAMONDS,
	WAR_ZONE,
	ENDLESS,
	PVP,
	NONE = 99
}
#endregion
