/// <summary>
/// Three level states: UNLOCK at 0, LOCK at 1 and COMPLETE at 2.
/// </summary>
public enum StatusLevelMobeBoss
{
	UNLOCK,
	LOCK,
	COMPLETE
}
