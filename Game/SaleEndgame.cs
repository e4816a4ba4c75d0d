/*
 * Endgame sale choices: Nope at 0, then three pack kinds valued 1 to 3.
 */
#region SaleEndgame

public enum SaleEndgame
{
	Nope,
	StarterPack,
	Supplypack,
	PremiumPack,
}

#endregion
