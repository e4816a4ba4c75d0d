/// <summary>
/// Three movement states: Move_Straight at 0, Move_Hor at 1 and Move_Finished at 2.
/// </summary>
public enum StateMoveAttackStraight
{
	Move_Straight,
	Move_Hor,
	Move_Finished
}
