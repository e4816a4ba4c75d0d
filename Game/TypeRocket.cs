/// <summary>
/// Three rocket kinds: NONE at 0, ROCKET_PLAYER at 1 and ROCKET_ENEMY at 2.
/// </summary>
public enum TypeRocket
{
	NONE,
	ROCKET_PLAYER,
	ROCKET_ENEMY
}
