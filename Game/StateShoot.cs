/// <summary>
/// Five shooting states valued 0 to 4: left, right, left again, Idle, then Finished.
/// </summary>
public enum StateShoot
{
	Move_Left_1,
	Move_Right,
	Move_Left_2,
	Idle,
	Finished
}
