/// <summary>
/// Two small-gun patterns: C_GunSmall at 0 and X_GunSmall at 1.
/// </summary>
public enum TypeHand3Attack
{
	C_GunSmall,
	X_GunSmall
}
