/// <summary>
/// Byte-backed two-step move: MoveToPlayer at 0, then MoveBack at 1.
/// </summary>
public enum TypeMoveToPlayer : byte
{
	MoveToPlayer,
	MoveBack
}
