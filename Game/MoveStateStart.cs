/// <summary>
/// Two movement phases: Move_Straight at 0 and Move_Finished at 1.
/// </summary>
public enum MoveStateStart
{
	Move_Straight,
	Move_Finished
}
