/// <summary>
/// Byte-backed PVP states: EXITED at 0, INLOBBY at 1 and INROOM at 2.
/// </summary>
public enum PVPState : byte
{
	EXITED,
	INLOBBY,
	INROOM
}
