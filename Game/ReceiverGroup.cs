/// <summary>
/// Byte-backed receiver groups: Others at 0, All at 1 and MasterClient at 2.
/// </summary>
public enum ReceiverGroup : byte
{
	Others,
	All,
	MasterClient
}
