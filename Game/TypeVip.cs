/// <summary>
/// The player's VIP rank, from none up; ranks compare in order (Star7 and above open the chest's
/// video without an ad).
/// </summary>
public enum TypeVip
{
	None,
	Star1,
	Star2,
	Star3,
	Star4,
	Star5,
	Star6,
	Star7,
	Star8,
	Star9,
	Star10
}
