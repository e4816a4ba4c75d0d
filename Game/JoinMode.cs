/// <summary>
/// Byte-backed join modes numbered 0 to 3, from Default through RejoinOnly.
/// </summary>
public enum JoinMode : byte
{
	Default,
	CreateIfNotExists,
	JoinOrRejoin,
	RejoinOnly
}
