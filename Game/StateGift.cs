/// <summary>
/// Gift states in sequence: INFO at 0, CLAIM at 1 and CLAIMED at 2.
/// </summary>
public enum StateGift
{
	INFO,
	CLAIM,
	CLAIMED
}
