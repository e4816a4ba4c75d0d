/// <summary>
/// Five transform serialization choices: position, rotation or scale alone, position with rotation,
/// or all, valued 0 to 4.
/// </summary>
public enum OnSerializeTransform
{
	OnlyPosition,
	OnlyRotation,
	OnlyScale,
	PositionAndRotation,
	All
}
