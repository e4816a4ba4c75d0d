/// <summary>
/// Three tabs: Friend at 0, Invite at 1 and Mail at 2.
/// </summary>
public enum Tab
{
	Friend,
	Invite,
	Mail
}
