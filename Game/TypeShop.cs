/*
 * Two shop kinds: CSHOP at 0 and DSHOP at 1.
 */
#region TypeShop

public enum TypeShop
{
	CSHOP,
	DSHOP
}

#endregion
