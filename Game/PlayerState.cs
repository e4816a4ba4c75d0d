/// <summary>
/// Byte-backed player states, valued 0 for CONNECTED through 6 for EXITED.
/// </summary>
public enum PlayerState : byte
{
	CONNECTED,
	READY,
	LOADING_GAMEPLAY,
	PLAYING,
	ENDGAME,
	WANNA_REPLAY,
	EXITED
}
