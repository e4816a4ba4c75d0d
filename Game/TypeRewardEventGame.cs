/*
 * Two event reward kinds: Punking at 0 and Coin at 1.
 */
#region TypeRewardEventGame

public enum TypeRewardEventGame
{
	Punking,
	Coin
}

#endregion
