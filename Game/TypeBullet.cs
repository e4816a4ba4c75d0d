/// <summary>
/// Byte-backed bullet patterns: Bullet_Circle at 0, Bullet_Eddy at 1 and SqawnEnemy at 2.
/// </summary>
public enum TypeBullet : byte
{
	Bullet_Circle,
	Bullet_Eddy,
	SqawnEnemy
}
