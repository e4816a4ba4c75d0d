/// <summary>
/// Seven attack kinds valued 0 to 6, where Move_Start comes last at 6.
/// </summary>
public enum TypeAttackSpider
{
	Gird_Electric,
	Gun_Bomb,
	Gun_Laze,
	Gun_Poison,
	Gun_Rocket,
	Spawn_Spider,
	Move_Start
}
