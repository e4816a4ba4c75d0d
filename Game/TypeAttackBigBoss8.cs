/// <summary>
/// Seven attack states valued 0 to 6, with MoveStart first and Gun_Rocket last.
/// </summary>
public enum TypeAttackBigBoss8
{
	MoveStart,
	Slash,
	Spin,
	Body_Gun,
	Gun_Laze,
	Hand_Gun,
	Gun_Rocket
}
