/*
 * Three top-bar resources: COIN at 0, DIAMOND at 1 and ENERGY at 2.
 */
#region TypeUITop

public enum TypeUITop
{
	COIN,
	DIAMOND,
	ENERGY
}

#endregion
