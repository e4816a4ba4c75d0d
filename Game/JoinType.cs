/// <summary>
/// Internal set of four room join operations, CreateRoom at 0 through JoinOrCreateRoom at 3.
/// </summary>
internal enum JoinType
{
	CreateRoom,
	JoinRoom,
	JoinRandomRoom,
	JoinOrCreateRoom
}
