/// <summary>
/// Byte-backed bullet kinds: Rocket at 0 and Snake at 1.
/// </summary>
public enum TypeBulletEnemyInvisible : byte
{
	Rocket,
	Snake
}
