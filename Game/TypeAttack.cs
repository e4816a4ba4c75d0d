/// <summary>
/// Byte-backed attack kinds, MoveAttack at 0 through Shoot at 3.
/// </summary>
public enum TypeAttack : byte
{
	MoveAttack,
	MoveToPlayer,
	SpawnBomb,
	Shoot
}
