/*
 * Sale kinds: NONE at 0, then DIAMOND, SHIP_FRAG and SHIP at 1 to 3.
 */
#region TypeSale

public enum TypeSale
{
	NONE,
	DIAMOND,
	SHIP_FRAG,
	SHIP
}

#endregion
