/// <summary>
/// Six attack phases, starting with Move_Start at 0 and ending with Body_Attack at 5.
/// </summary>
public enum StateAttackQ1
{
	Move_Start,
	Hand1_Attack,
	Hand2_Attack,
	Hand3_Attack,
	Gun_Small_Attack,
	Body_Attack
}
