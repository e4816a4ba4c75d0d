/// <summary>
/// Four view sync modes: Off at 0, ReliableDeltaCompressed at 1, Unreliable at 2 and
/// UnreliableOnChange at 3.
/// </summary>
public enum ViewSynchronization
{
	Off,
	ReliableDeltaCompressed,
	Unreliable,
	UnreliableOnChange
}
