/// <summary>
/// Eight boss states valued 0 to 7, from MoveStart through Boss_Die.
/// </summary>
public enum StateMiniboss2Zone9
{
	MoveStart,
	Boss_Gun_3_Bullet,
	Boss_Gun_Laze,
	Boss_Gun_Rocket,
	Boss_Gun_Laze_Hand,
	Boss_Gun_Rocket_Warnig,
	Boss_Move_Out,
	Boss_Die
}
