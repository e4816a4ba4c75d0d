/*
 * Three chest spins: ONE_CHEST at 0, TEN_CHEST at 1 and SPECIAL_CHEST at 2.
 */
#region TypeSpin

public enum TypeSpin
{
	ONE_CHEST,
	TEN_CHEST,
	SPECIAL_CHEST
}

#endregion
