/// <summary>
/// Four movement states: Move_corner, Move_Right and Move_Left, then Move_Finished at 3.
/// </summary>
public enum StateMoveAttackHand
{
	Move_corner,
	Move_Right,
	Move_Left,
	Move_Finished
}
