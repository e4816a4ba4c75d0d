/// <summary>
/// Two arm sides: Arm_Left at 0 and Arm_Right at 1.
/// </summary>
public enum TypeArms
{
	Arm_Left,
	Arm_Right
}
