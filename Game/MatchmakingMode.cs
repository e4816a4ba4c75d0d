/// <summary>
/// Byte-backed matchmaking modes valued 0 to 2, with FillRoom first and RandomMatching last.
/// </summary>
public enum MatchmakingMode : byte
{
	FillRoom,
	SerialMatching,
	RandomMatching
}
