/// <summary>
/// Data holder for a war session: session number, remaining time, and ship and zone integer arrays.
/// </summary>
public class WarSessionInfo
{
	public int session;

	public int remainTime;

	public int[] infoShip;

	public int[] infoZone;
}
