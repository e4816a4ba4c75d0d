/// <summary>
/// Byte-backed boss parts: PartCenter at 0, ArmLeft at 1 and ArmRight at 2.
/// </summary>
public enum TypePartMiniboss : byte
{
	PartCenter,
	ArmLeft,
	ArmRight
}
