/// <summary>
/// Byte-backed move steps valued 0 to 3: MoveToPlayer, MoveBack, ArmMoveTo and ArmMoveBack.
/// </summary>
public enum TypeMoveCircle : byte
{
	MoveToPlayer,
	MoveBack,
	ArmMoveTo,
	ArmMoveBack
}
